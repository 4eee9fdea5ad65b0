// Stand-in for the Unity engine, which cannot run here: only the members that the scripts in src/
// call, written from their callers, and Engine, the engine's own loop that the host example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<(string name, Action layOut)> Scenes = new();
		public static readonly List<GameObject> Objects = new();
		public static bool Quit;
		internal static int? Next;
		static readonly HashSet<GameObject> Started = new();
		static readonly List<IEnumerator> Routines = new();

		/// Lays the scene out and wakes its active objects.
		public static void Load(int index)
		{
			Objects.Clear(); Started.Clear(); Routines.Clear(); Next = null;
			Application.loadedLevel = index;
			Console.WriteLine("Scene: " + Scenes[index].name);
			Scenes[index].layOut();
			// Awake goes only to objects active at load; Unity also calls it when an object is
			// first activated or instantiated, but here such objects never get it.
			foreach (var o in Objects.FindAll(o => o.activeSelf)) o.SendMessage("Awake", null);
		}

		/// One frame: Start where due, Update, coroutines, then any scene load asked for.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			var active = Objects.FindAll(o => o.activeSelf);
			foreach (var o in active) if (Started.Add(o)) o.SendMessage("Start", null);
			foreach (var o in active) if (o.activeSelf) o.SendMessage("Update", null);
			foreach (var r in Routines.ToArray())
				if (!(r.Current is WaitForSeconds w && (w.seconds -= Time.deltaTime) > 0) && !r.MoveNext()) Routines.Remove(r);
			if (Next is int n) Load(n);
		}

		internal static void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) Routines.Add(routine);
		}
	}

	public class GameObject
	{
		public string name, tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		readonly List<Component> components = new();
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.Objects.Add(this);
		}
		public GameObject gameObject => this;
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => Engine.Objects.Find(o => o.activeSelf && o.name == name);
		/// Calls that method, private ones too, on each script of this object.
		public void SendMessage(string methodName, object value)
		{
			// A method that no script has is skipped silently, where Unity's SendMessage by
			// default logs an error when nothing receives it.
			foreach (var c in components)
				c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
					?.Invoke(c, value == null ? null : new[] { value });
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(routine);
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// The copy has none of the original's components or children, unlike Unity's
			// Instantiate, which clones them.
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
		/// <summary>
		/// The object leaves Engine.Objects at once, while Unity destroys it only after the current
		/// Update loop.
		/// </summary>
		public static void Destroy(GameObject obj) => Engine.Objects.Remove(obj);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		/// Turns in the object's own axes.
		public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
		/// Moves along the object's own axes.
		public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);
	}

	public class Rigidbody : Component { public bool isKinematic; }
	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { }
	public class Renderer : Component { }
	public class Collision { public GameObject gameObject; }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		/// Degrees; turns about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => Turn(0, 1, 0, y) * Turn(1, 0, 0, x) * Turn(0, 0, 1, z);
		static Quaternion Turn(float ax, float ay, float az, float degrees)
		{
			float s = MathF.Sin(degrees * MathF.PI / 360);
			return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(degrees * MathF.PI / 360));
		}
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2}, {w:F2})";
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// The frame's seconds times timeScale.
		public static float deltaTime;
	}

	/// Counted down in scaled time by Engine.Frame.
	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Application
	{
		public static int loadedLevel;
		/// Completes at the end of the frame.
		public static void LoadLevel(int index) => Engine.Next = index;
		public static void LoadLevel(string name) => LoadLevel(Engine.Scenes.FindIndex(s => s.name == name));
		public static void OpenURL(string url) => Console.WriteLine("Open " + url);
		public static void Quit() => Engine.Quit = true;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept in memory for this process only; Unity's PlayerPrefs saves them between
		/// runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
}

namespace UnityEngine.Advertisements
{
	class Advertisement { }
}

namespace UnityEngine.SocialPlatforms
{
	class Social { }
}
