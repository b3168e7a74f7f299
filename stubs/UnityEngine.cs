// Stand-in for the Unity engine (UnityEngine.dll), which no registry serves: only the members that the
// game's scripts and the host example call. Nothing is rendered: GUI.Label and GUI.DrawTexture print one
// line each, so a frame can be read. The host example (examples/StoreHost) plays the engine's loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// A missing object tests false, as in `if(pickupSound && ...)`.
		public static implicit operator bool(Object exists)
		{
			return !ReferenceEquals(exists, null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		// Every running coroutine with the wait it stands at; the engine resumes them once a frame.
		private static List<IEnumerator> running = new List<IEnumerator>();

		public static void print(object message)
		{
			Debug.Log(message);
		}

		// Runs the coroutine up to its first yield at once, as the engine does.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				running.Add(routine);
		}

		// Resumes each coroutine whose wait has passed in game time.
		public static void RunCoroutines()
		{
			foreach (IEnumerator routine in running.ToArray())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				if (wait != null && Time.time < wait.until)
					continue;
				if (!routine.MoveNext())
					running.Remove(routine);
			}
		}
	}

	public class GameObject : Object
	{
		private List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		// Calls the named method, private ones too, on every component that has it, as the engine
		// calls OnEnable, Update and OnGUI.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new object[] { value }, null);
			}
		}
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound " + clip.name);
		}
	}

	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style)
		{
			Console.WriteLine("label \"" + text + "\" at " + position);
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Console.WriteLine("texture " + image.name + " at " + position);
		}
	}

	public class GUIStyle
	{
		public int fontSize;

		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			fontSize = other.fontSize;
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString()
		{
			return x + "," + y + " " + width + "x" + height;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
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
	}

	public static class Mathf
	{
		// Halves round to even, as in the engine.
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f, MidpointRounding.ToEven);
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	// Game time, advanced by the host example; timeScale scales it.
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		public float until;

		public WaitForSeconds(float seconds)
		{
			until = Time.time + seconds;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("warning: " + message);
		}
	}

	public static class Application
	{
		// The scene that LoadLevel loaded last; the host example stops once it is set.
		public static string loadedLevelName;

		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Console.WriteLine("load scene " + name);
		}
	}

	// Touches arrive as mouse input, y counted from the bottom of the screen; the host example sets both.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseButtonHeld;

		public static bool GetMouseButton(int button)
		{
			return mouseButtonHeld;
		}
	}

	// Saved ints, kept in a plain key=value text file in the working directory: read on first use,
	// written by Save, so a save outlives a run as on a device.
	public static class PlayerPrefs
	{
		private const string path = "playerprefs.txt";
		private static Dictionary<string, int> values;

		private static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
						{
							string[] pair = line.Split('=', 2);
							if (pair.Length == 2)
								values[pair[0].Trim()] = int.Parse(pair[1]);
						}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(path, Values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}
	}
}
