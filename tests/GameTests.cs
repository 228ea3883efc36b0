/*
 * Drives the game through Program.Run lines, one scenario per test, and checks the scene that
 * results: where parts land and their size, hover tags, the bodies a suspension joins, motor speed
 * and pitch, the camera, and a restart. Find returns the first scene object whose name starts with
 * the given text, so a placed clone such as wheel(Clone) matches wheel. While the camera sits at
 * the origin with size 5, 60 pixels make one world unit about screen (400, 300), so down 460 360
 * lands at world (1, 1).
 */
using UnityEngine;
using Xunit;

// The engine is static: xunit runs these one at a time, each on a freshly loaded level
public class GameTests
{
	public GameTests() { Program.Start(); }

	static void Play(params string[] lines) { foreach (string line in lines) Program.Run(line); }
	static Transform Find(string name) { return Player.scene.Find(g => g.name.StartsWith(name))?.transform; }
	/// <summary>
	/// Places a wheel around screen (460, 240), then drags a suspension from the screen centre to
	/// it.
	/// </summary>
	static readonly string[] suspended = { "wheel", "down 460 240", "move 490 240", "up 490 240", "suspension", "down 400 300", "up 460 240" };

	[Fact]
	public void ClickPlacesPart()
	{
		Play("wheel", "down 460 360");
		Assert.Equal(new Vector3(1, 1, 0), Find("wheel").position);
	}

	[Fact]
	public void DragSizesParts()
	{
		Play("down 400 300", "move 520 360", "up 520 360", "wheel", "down 400 300", "move 460 300", "up 460 300", "motor", "down 400 300", "move 340 300", "up 340 300");
		Assert.Equal(new Vector3(1, 0.5f, 0), Find("box").position);
		Assert.Equal(new Vector3(2, 1, 0), Find("box").localScale);
		Assert.Equal(new Vector3(1, 1, 0), Find("wheel").localScale);
		// The motor was dragged one unit left of where it was pressed (400 to 340 pixels), which
		// must give 270 degrees.
		Assert.Equal(270, Find("motor").localRotation.eulerAngles.z);
	}

	[Fact]
	public void ClickWithoutDragLeavesNothing()
	{
		Play("down 460 360", "up 460 360");
		Assert.Null(Find("box"));
	}

	[Fact]
	public void HoverTagsWheel()
	{
		Play("wheel", "down 400 300", "move 460 300", "up 460 300", "move 410 300");
		Assert.Equal("Selected", Find("wheel").gameObject.tag);
		Play("move 460 300");
		Assert.Equal("Untagged", Find("wheel").gameObject.tag);
	}

	[Fact]
	public void SuspensionJoinsBodyAndWheel()
	{
		Play(suspended);
		Play("suspension", "down 400 300", "up 400 360");
		Transform suspension = Find("suspension");
		Assert.Same(Find("wheel").GetComponent<Rigidbody2D>(), suspension.GetComponent<WheelJoint2D>().connectedBody);
		Assert.Same(Find("Car").GetComponent<Rigidbody2D>(), suspension.GetComponent<HingeJoint2D>().connectedBody);
		Assert.Equal(-75, suspension.GetComponent<HingeJoint2D>().limits.min, 3);
		// Dragged from world (0, 0) to (1, -1), the suspension spans the square root of 2, about
		// 1.414.
		Assert.Equal(1.414, suspension.FindChild("SuspensionSprite").localScale.y, 3);
		Assert.Single(Player.scene.FindAll(g => g.name == "suspension(Clone)"));
	}

	[Fact]
	public void SpriteKeepsOutline()
	{
		Play("down 400 300", "move 520 360");
		Assert.Equal(0.9, Find("Sprite").localScale.y, 3);
	}

	[Fact]
	public void GoEndsBuilding()
	{
		Play("wheel", "down 460 360", "move 490 360", "up 490 360", "go", "box", "down 400 300");
		Assert.All(Find("Car").GetComponentsInChildren<Rigidbody2D>(), body => Assert.False(body.isKinematic));
		Assert.Empty(Find("Car").GetComponentsInChildren<MouseOver>());
		Assert.Null(Find("Car").GetComponent<ChangeAll>());
		Assert.Null(Find("box"));
	}

	[Fact]
	public void MotorDrivesWheels()
	{
		Play(suspended);
		Play("motor", "down 400 360", "move 430 360", "up 430 360", "go", "gas", "wait 4");
		WheelJoint2D joint = Find("Car").GetComponentsInChildren<WheelJoint2D>()[0];
		Assert.Equal(-125, joint.motor.motorSpeed, 3);
		Assert.Equal(500, joint.motor.maxMotorTorque, 3);
		Assert.Equal(1.05, Find("motor").GetComponent<AudioSource>().pitch, 3);
		Play("release", "wait 20");
		Assert.Equal(0, joint.motor.motorSpeed);
		// key sets the axis without running a frame, so wait 1 is what lets the car read it.
		Play("brake", "wait 20", "release", "wait 20", "key 1", "wait 1");
		Assert.Equal(-250, joint.motor.motorSpeed);
	}

	[Fact]
	public void CameraFollowsAndWidens()
	{
		Play("go");
		Assert.Equal(5.3, Camera.main.orthographicSize, 3);
		// Setting the car's position moves its children with it.
		Find("Car").position = new Vector3(3, 2, 0);
		Play("wait 20");
		Assert.Equal(8, Camera.main.orthographicSize, 3);
		Assert.Equal(new Vector3(3, 3, -10), Camera.main.transform.position);
	}

	[Fact]
	public void RestartReloadsLevel()
	{
		Play("down 400 300", "move 460 360", "up 460 360", "go", "restart");
		Assert.Null(Find("box"));
		Assert.NotNull(Find("Builder").GetComponent<PartInstantiat>());
	}
}
