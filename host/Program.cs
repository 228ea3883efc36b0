// Plays the Unity editor and player: builds level 0, stands for its buttons, reads input lines (see README).
using System;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Level sets these on each load of level 0; Run reads them for the part, go, drive and restart
	/// commands.
	/// </summary>
	static GameObject car;
	static PartInstantiat parts;
	static GameController controller;

	static void Main()
	{
		// Start runs before any input line, so the scene and its first frame exist when the first
		// command arrives.
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	// Level 0's first frame, the mouse released and no key held
	public static void Start()
	{
		// Input is static and outlives a load, so the button and axis are reset here.
		Input.button = false;
		Input.vertical = 0;
		Application.levels = new Action[] { Level };
		Application.LoadLevel(0);
		Player.Frame();
	}

	static void Level()
	{
		// The prefabs are made, then kept out of the scene
		GameObject box = Part("box", true, false);
		GameObject wheel = Part("wheel", false, false);
		wheel.AddComponent<Rigidbody2D>().isKinematic = true;
		wheel.AddComponent<MouseOver>();
		GameObject motor = Part("motor", false, true);
		motor.tag = "Motor";
		motor.AddComponent<AudioSource>();
		GameObject suspension = new GameObject("suspension");
		suspension.AddComponent<HingeJoint2D>();
		suspension.AddComponent<WheelJoint2D>();
		suspension.AddComponent<ConfigureSuspension>();
		Child(suspension, "SuspensionSprite").transform.localScale = new Vector3(0.1f, 1, 1);
		// Every new GameObject joins Player.scene, so clearing it drops the four prefabs from
		// frames and lookups while parts still holds them as sources to copy.
		Player.scene.Clear();

		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		car = new GameObject("Car");
		car.transform.position = new Vector3(0, -1, 0);
		car.AddComponent<Rigidbody2D>().isKinematic = true;
		car.AddComponent<ChangeAll>();
		car.AddComponent<CameraFollow>().hight = 1;
		parts = new GameObject("Builder").AddComponent<PartInstantiat>();
		parts.box = box;
		parts.wheel = wheel;
		parts.suspension = suspension;
		parts.motor = motor;
		parts.boxParent = parts.wheelParent = parts.suspensionParent = parts.motorParent = car;
		controller = new GameObject("GameController").AddComponent<GameController>();
	}

	/// <summary>
	/// A box gets boxResize alone, other parts get maintainCenter, resizeX and resizeY instead; the
	/// rotating part, only the motor here, gets no sprite outline and maintainY.
	/// </summary>
	static GameObject Part(string name, bool box, bool rotate)
	{
		GameObject part = new GameObject(name);
		ResizePart resize = part.AddComponent<ResizePart>();
		resize.boxResize = box;
		resize.maintainCenter = resize.resizeX = resize.resizeY = !box;
		resize.rotate = rotate;
		part.AddComponent<DestroyTooSmall>();
		SpriteEffect sprite = Child(part, "Sprite").AddComponent<SpriteEffect>();
		sprite.outline = rotate ? 0 : 0.1f;
		sprite.maintainY = rotate;
		return part;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	// A button or a mouse line runs one frame
	public static void Run(string line)
	{
		// The appended space gives every line a second word, so a command missing its number
		// parses an empty string and fails into the catch.
		string[] word = (line + " ").Split(' ');
		try
		{
			switch (word[0])
			{
				case "box": case "wheel": case "suspension": case "motor":
					parts.PartSelected(word[0]);
					break;
				case "go":
					// Placing ends first, then the bodies change and the car gets the CarMover
					// that gas, brake and release need; before go those fail with a null reference
					// that the catch prints.
					parts.PartSelected("stop");
					car.GetComponent<ChangeAll>().ChangeAllRigidboy();
					car.AddComponent<CarMover>();
					car.GetComponent<CameraFollow>().UpdateCameraDistance(8);
					break;
				case "gas": case "brake": case "release":
					car.GetComponent<CarMover>().Accelerate(word[0] == "gas" ? 0.1f : word[0] == "brake" ? -0.1f : 0);
					break;
				case "restart":
					controller.Restart();
					break;
				case "down": case "move": case "up":
					Input.mousePosition = new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0);
					// move keeps the button as it was, so a drag is down, any moves, then up;
					// Player.Frame compares the button with the last frame's to find the press and
					// release.
					if (word[0] != "move")
						Input.button = word[0] == "down";
					break;
				case "key":
					Input.vertical = float.Parse(word[1]);
					return;
				case "wait":
					for (int i = int.Parse(word[1]); i > 0; i--)
						Player.Frame();
					return;
				case "show":
					foreach (GameObject g in Player.scene)
						if (g.transform.parent == null)
							Show(g.transform, "");
					return;
				default:
					Console.WriteLine("unknown: " + line);
					return;
			}
			// Part, go, drive, restart and mouse commands each advance one frame; key, wait, show
			// and unknown lines return before it.
			Player.Frame();
		}
		catch (Exception e)
		{
			Console.WriteLine(line + ": " + e.Message);
		}
	}

	static void Show(Transform t, string indent)
	{
		Console.WriteLine($"{indent}{t} [{t.gameObject.tag}] at {t.position} scale {t.localScale} rotation {t.localRotation.eulerAngles.z}");
		foreach (Component c in t.gameObject.components)
		{
			string state = indent + "  " + c.GetType().Name;
			// DeclaredOnly leaves out inherited fields such as name and gameObject; the
			// Transform's own line is dropped, as the header already gives its position, scale and
			// rotation.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				state += $" {f.Name}={f.GetValue(c)}";
			if (!(c is Transform))
				Console.WriteLine(state);
		}
		foreach (Transform child in t.children)
			Show(child, indent + "  ");
	}
}
