// Stand-in for the Unity engine, which can't be had here: only the members this project calls, and a
// frame loop that runs the scripts as Unity does. Nothing is drawn or sounded; Engine holds the host's
// three calls: NewScene, Run and Press.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<(MonoBehaviour owner, double at, Action go)> timers = new List<(MonoBehaviour, double, Action)>();
		internal const int rate = 60;
		internal static KeyCode? key;
		static int frames;
		internal static double time => frames / (double)rate;

		public static void NewScene()
		{
			objects.Clear();
			behaviours.Clear();
			timers.Clear();
			frames = 0;
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds * rate); n > 0; n--) Frame();
		}

		public static void Press(KeyCode pressed)
		{
			key = pressed;
			Frame();
			key = null;
		}

		static void Frame()
		{
			frames++;
			for (int i = 0; i < behaviours.Count; i++)
			{
				var b = behaviours[i];
				if (b.on && !b.started) { b.started = true; b.Call("Start"); }
				if (b.on) b.Call("Update");
			}
			foreach (var t in timers.Where(t => t.at <= time + 1e-4).ToList())
				if (timers.Remove(t)) t.go();
		}

		internal static void Refresh()
		{
			foreach (var b in behaviours.ToList())
			{
				bool on = b.gameObject.activeInHierarchy;
				if (on == b.on) continue;
				b.on = on;
				// Deactivation cancels this behaviour's coroutines but calls no OnDisable, unlike
				// Unity.
				if (!on) timers.RemoveAll(t => t.owner == b);
				else
				{
					if (!b.awake) { b.awake = true; b.Call("Awake"); }
					b.Call("OnEnable");
				}
			}
		}
	}

	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.Tree().SelectMany(g => g.components.OfType<T>()).ToArray();
	}

	public class MonoBehaviour : Component
	{
		internal bool on, awake, started;

		internal object Call(string method, params object[] args)
		{
			return GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			// Only WaitForSeconds delays the next step; any other yield, null included, counts as
			// zero seconds, whereas Unity waits at least a frame.
			if (routine.MoveNext())
				Engine.timers.Add((this, Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), () => StartCoroutine(routine)));
		}

		public void StartCoroutine(string method, object value) => StartCoroutine((IEnumerator)Call(method, value));

		public void Invoke(string method, float time) => Engine.timers.Add((null, Engine.time + time, () => Call(method)));
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal IEnumerable<GameObject> Tree() => transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.gameObject.Tree()).Prepend(this);

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Refresh();
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this, name = name };
			components.Add(c);
			if (c is MonoBehaviour b)
			{
				Engine.behaviours.Add(b);
				Engine.Refresh();
			}
			return c;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Positions just add up; the parent rotation and scale that Unity applies are ignored.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public int GetSiblingIndex() => parent.children.IndexOf(this);
		public Transform GetChild(int index) => children[index];
		public Transform FindChild(string childName) => children.Find(c => c.name == childName);
		public Vector3 TransformPoint(Vector3 point) => position + point;
		public Vector3 InverseTransformPoint(Vector3 point) => point - position;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		/// <summary>
		/// Stores the angles as given, unwrapped, while Unity's eulerAngles stay within 0 to 360.
		/// </summary>
		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Animator : Component
	{
		/// <summary>
		/// Only prints a line, which the tests read; Unity would drive the animation.
		/// </summary>
		public void SetTrigger(string trigger) => Console.WriteLine($"{name}: trigger {trigger}");
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Console.WriteLine($"{name}: play {clip.name}");
	}

	public class Canvas : Component
	{
		public string sortingLayerName;
		public int sortingOrder;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.key == key;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static int targetFrameRate;
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 1/60 s, where Unity measures each frame.
		/// </summary>
		public static readonly float deltaTime = 1f / Engine.rate;
	}

	// Keeps its string values in a file in the working folder, so that they last from one run to the next.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static readonly Dictionary<string, string> values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

		public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out var value) ? value : defaultValue;

		public static void SetString(string key, string value)
		{
			values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			values.Clear();
			Save();
		}

		static void Save() => File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Component
	{
		/// <summary>
		/// A field here, so color.a can be set in place; in Unity color is a property.
		/// </summary>
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Text : Graphic
	{
		public string text;
	}
}
