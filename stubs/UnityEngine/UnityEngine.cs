// A plain stand-in for the game engine, not the engine: only the members that the scripts in src/
// and the example call, written from those callers. The host (the example) holds the scene's
// objects, the held keys, the frame's click and deltaTime, and reads what the GUI drew, the level
// asked for and whether Quit was called.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject
	{
		/// <summary>The objects of the loaded scene, in the order they were made.</summary>
		public static readonly List<GameObject> scene = new List<GameObject>();
		public string name;
		public string tag = "Untagged";
		public bool active = true;
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public static GameObject FindGameObjectWithTag(string tag) => scene.Find(o => o.tag == tag);

		/// <summary>Calls the method of that name, private ones included, on every component, with the value where it takes one.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var component in components.ToArray())
			{
				var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null)
					continue;
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 1 ? new[] { value } : null, null);
				received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				throw new MissingMethodException(name, methodName);
		}

		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Collider collider => gameObject.GetComponent<Collider>();
		public string tag => gameObject.tag;
		public bool active { get => gameObject.active; set => gameObject.active = value; }
		public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			set { parentTransform = value; value.children.Add(this); }
		}

		public Transform FindChild(string name) => children.Find(c => c.gameObject.name == name);
		public Transform GetChild(int index) => children[index];
	}

	public class Behaviour : Component { }
	public class Collider : Component { }

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Console.WriteLine(message);
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object other) => other is Vector3 v && this == v;
		public override int GetHashCode() => (x, y, z).GetHashCode();
		public override string ToString() => $"({x}, {y}, {z})";

		/// <summary>Moves current toward target by at most maxDistanceDelta, landing exactly on target when within it.</summary>
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var to = new Vector3(target.x - current.x, target.y - current.y, target.z - current.z);
			float distance = (float)Math.Sqrt(to.x * to.x + to.y * to.y + to.z * to.z);
			return distance <= maxDistanceDelta ? target : current + to * (maxDistanceDelta / distance);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		public override string ToString() => $"({x}, {y}, {width}, {height})";
	}

	public class Texture2D
	{
		public string name;
		public readonly int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Floor(float f) => (float)Math.Floor(f);
	}

	public static class GUI
	{
		/// <summary>Set by the host: where the GUI is clicked in this frame, if anywhere.</summary>
		public static Vector2? click;
		/// <summary>What the GUI drew, for the host to read.</summary>
		public static readonly List<string> drawn = new List<string>();

		public static void Label(Rect position, string text) => drawn.Add($"label \"{text}\" {position}");
		public static void DrawTexture(Rect position, Texture2D image) => drawn.Add($"texture {image.name} {position}");

		public static bool Button(Rect position, string text)
		{
			drawn.Add($"button \"{text}\" {position}");
			return click is Vector2 point && position.Contains(point);
		}
	}

	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), last = new HashSet<string>();

		/// <summary>Called by the host once a frame with the keys held in it.</summary>
		public static void Hold(IEnumerable<string> keys)
		{
			last = held;
			held = new HashSet<string>(keys);
		}

		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKeyUp(string name) => last.Contains(name) && !held.Contains(name);
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Application
	{
		/// <summary>The level asked for in this frame, for the host to load after it.</summary>
		public static string levelAsked;
		public static bool quitting;
		public static void LoadLevel(string name) => levelAsked = name;
		public static void Quit() => quitting = true;
	}
}
