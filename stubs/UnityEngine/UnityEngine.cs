// A plain stand-in for the Unity engine. Not simulated: physics (a wheel joint turns at its motor's speed), rendering, sound.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool dead;

		public static implicit operator bool(Object o) { return o != null && !o.dead && !(o is Component c && c.gameObject.dead); }
		public override string ToString() { return name; }
		public static void Destroy(Object o) { Player.doomed.Add(o); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// In this stub only a GameObject can be copied, unlike Unity, which clones any Object;
			// a copied script's fields that point into the original still point there, whereas
			// Unity redirects them to the copy.
			GameObject copy = Copy((GameObject)original, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			Transform from = original.transform, to = copy.transform;
			copy.tag = original.tag;
			to.position = from.position;
			to.localScale = from.localScale;
			to.localRotation = from.localRotation;
			to.parent = parent;
			foreach (Component c in original.components)
			{
				if (c is Transform)
					continue;
				// The clone keeps the original's started flag, so in this stub a copy of a script
				// that already ran Start never gets Start, unlike Unity.
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in from.children)
				Copy(child.gameObject, to);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool hovered;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default(T);
		}

		public static GameObject FindWithTag(string tag) { return Player.scene.Find(g => g.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public override string ToString() { return gameObject.name; }

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in gameObject.components)
				if (c is T t)
					found.Add(t);
			foreach (Transform child in transform.children)
				found.AddRange(child.GetComponentsInChildren<T>());
			return found.ToArray();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	// The position is the world's
	public class Transform : Component
	{
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation;
		internal List<Transform> children = new List<Transform>();
		Vector3 at;
		Transform above;

		public Vector3 position
		{
			get { return at; }
			set
			{
				// In this stub children follow only their parent's moves: its rotation and scale
				// neither turn nor resize them, unlike Unity.
				foreach (Transform child in children)
					child.position += value - at;
				at = value;
			}
		}

		public Transform parent
		{
			get { return above; }
			set
			{
				above?.children.Remove(this);
				above = value;
				above?.children.Add(this);
			}
		}

		public Transform FindChild(string name) { return children.Find(c => c.gameObject.name == name); }
	}

	// Orthographic, on an 800 x 600 screen whose centre is the camera's position
	public class Camera : Component
	{
		public float orthographicSize = 5;
		public static Camera main { get { return GameObject.FindWithTag("MainCamera").GetComponent<Camera>(); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return transform.position + new Vector3((p.x - 400) * orthographicSize / 300, (p.y - 300) * orthographicSize / 300, p.z);
		}
	}

	public class AudioSource : Component
	{
		public float pitch = 1;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
	}

	public class WheelJoint2D : Component
	{
		public Rigidbody2D connectedBody;
		public Vector2 anchor;
		public JointMotor2D motor;
		public float jointSpeed { get { return motor.motorSpeed; } }
	}

	public class HingeJoint2D : Component
	{
		public Rigidbody2D connectedBody;
		public JointAngleLimits2D limits;
	}

	public struct JointMotor2D
	{
		public float motorSpeed, maxMotorTorque;
		public override string ToString() { return $"({motorSpeed}, {maxMotorTorque})"; }
	}

	public struct JointAngleLimits2D
	{
		public float min, max;
		public override string ToString() { return $"({min}, {max})"; }
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool button;
		public static float vertical;
		internal static bool last;

		/// <summary>
		/// Any button index reads the one button and any axis name the one value in this stub,
		/// unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int b) { return button; }
		public static bool GetMouseButtonDown(int b) { return button && !last; }
		public static bool GetMouseButtonUp(int b) { return !button && last; }
		public static float GetAxis(string axisName) { return Mathf.Clamp(vertical, -1, 1); }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static Action[] levels;

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Player.scene.Clear();
			levels[index]();
		}
	}

	public static class Player
	{
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();

		public static void Frame()
		{
			// Time steps a fixed 0.02 s each frame here, unlike Unity's measured time.
			Time.time += 0.02f;
			Vector2 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			foreach (GameObject g in scene.ToArray())
			{
				Vector3 p = g.transform.position, s = g.transform.localScale;
				// The hit test is a box of position and local scale needing no collider, unlike
				// Unity, which sends mouse messages only to objects with colliders.
				bool over = Math.Abs(mouse.x - p.x) <= s.x / 2 && Math.Abs(mouse.y - p.y) <= s.y / 2;
				if (over || g.hovered)
					Send(g, over ? "OnMouseOver" : "OnMouseExit");
				g.hovered = over;
			}
			// What is made in the frame updates in it too
			for (int i = 0; i < scene.Count; i++)
				Send(scene[i], "Update");
			foreach (Object o in doomed)
				Kill(o);
			doomed.Clear();
			Input.last = Input.button;
		}

		// Messages go by name; an exception is printed and the frame goes on
		static void Send(GameObject g, string message)
		{
			foreach (Component c in g.components.ToArray())
			{
				if (!(c is MonoBehaviour script))
					continue;
				// Awake is never sent in this stub, unlike Unity.
				if (message == "Update" && !script.started)
				{
					script.started = true;
					Send(script, "Start");
				}
				Send(script, message);
			}
		}

		static void Send(MonoBehaviour script, string message)
		{
			try
			{
				script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(script, null);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.Message);
			}
		}

		static void Kill(Object o)
		{
			o.dead = true;
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject g = (GameObject)o;
			scene.Remove(g);
			g.transform.parent = null;
			foreach (Transform child in g.transform.children.ToArray())
				Kill(child.gameObject);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up { get { return new Vector2(0, 1); } }
		public static Vector2 one { get { return new Vector2(1, 1); } }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static float Distance(Vector2 a, Vector2 b) { Vector2 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y); }

		public static float Angle(Vector2 a, Vector2 b) { return (float)Math.Abs(Math.Atan2(a.x * b.y - a.y * b.x, a.x * b.x + a.y * b.y) * 180 / Math.PI); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return $"({x}, {y})"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override string ToString() { return $"({x}, {y}, {z})"; }
	}

	// Only the rotation about z
	public struct Quaternion
	{
		float z;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { Quaternion q; q.z = (z % 360 + 360) % 360; return q; }
		public Vector3 eulerAngles { get { return new Vector3(0, 0, z); } }
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Time
	{
		public static float time;
	}
}
