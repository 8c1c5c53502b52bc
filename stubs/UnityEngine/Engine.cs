// Stand-in for the Unity engine's player loop and its static services (Time, Input, Screen,
// Application, PlayerPrefs, Debug, GUI, Handheld). The Engine class is the host's side: it builds
// scenes through SceneBuilder, makes prefabs, sets the input and runs one frame at a time, sending
// the scripts' messages by name as the engine does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static int? sceneToLoad;
		static bool loading;

		/// <summary>Builds scene n, called between BeginScene and EndScene when LoadLevel asks.</summary>
		public static Action<int> SceneBuilder;
		public static bool QuitRequested;
		public static readonly List<string> Log = new List<string>();
		public static readonly List<Exception> Errors = new List<Exception>();

		/// <summary>Ends every scene and starts afresh, with PlayerPrefs kept in the given folder and the random numbers seeded.</summary>
		public static void Reset(string dataFolder)
		{
			foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList())
				DestroyNow(go);
			objects.Clear();
			doomed.Clear();
			sceneToLoad = null;
			loading = false;
			QuitRequested = false;
			Log.Clear();
			Errors.Clear();
			Physics.Reset();
			Input.Reset();
			Time.deltaTime = 1f / 30f;
			Time.time = 0;
			Application.persistentDataPath = Path.GetFullPath(dataFolder);
			// The engine makes sure the data folder is there before any script runs.
			Directory.CreateDirectory(Application.persistentDataPath);
			Application.loadedLevel = 0;
			PlayerPrefs.Unload();
			AudioListener.volume = 1;
			AudioListener.pause = false;
			Handheld.LastMovie = null;
			// The same input gives the same run.
			Random.seed = 0;
		}

		/// <summary>Objects made until EndScene get no message; EndScene wakes them as a loaded scene.</summary>
		public static void BeginScene() { loading = true; }
		public static void EndScene()
		{
			loading = false;
			foreach (GameObject go in objects.ToList())
				Sync(go);
		}

		/// <summary>Takes an object out of the scene: it is not updated, and Instantiate clones it into the scene.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			go.prefab = true;
			go.transform.parent = null;
			Remove(go);
			return go;
		}

		static void Remove(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
				Remove(child.gameObject);
		}

		public static void LoadScene(int level)
		{
			foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.transform.root.gameObject.keep).ToList())
				DestroyNow(go);
			Application.loadedLevel = level;
			BeginScene();
			SceneBuilder(level);
			EndScene();
		}

		/// <summary>Runs one frame with the input the host has set.</summary>
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			if (Input.GetMouseButtonDown(0))
				MouseDown();
			StartWaiting();
			Each("Update");
			foreach (Animation a in Live().OfType<Animation>().ToArray())
				a.Step(Time.deltaTime);
			Each("LateUpdate");
			// As in the engine, a behaviour has started before it gets a physics message.
			StartWaiting();
			Physics.Step(Time.deltaTime);
			Each("OnGUI");
			foreach (Object o in doomed.ToArray())
			{
				if (o is GameObject)
					DestroyNow((GameObject)o);
				else
					DestroyComponent((Component)o);
			}
			doomed.Clear();
			Input.EndFrame();
			if (sceneToLoad.HasValue)
			{
				int level = sceneToLoad.Value;
				sceneToLoad = null;
				LoadScene(level);
			}
		}

		static void StartWaiting()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				Behaviour[] waiting = Live().Where(b => !b.started).ToArray();
				if (waiting.Length == 0)
					break;
				foreach (Behaviour b in waiting)
				{
					if (IsLive(b) && !b.started)
					{
						b.started = true;
						Call(b, "Start");
					}
				}
			}
		}

		/// <summary>Sends a message to every live behaviour.</summary>
		public static void Send(string message, params object[] args)
		{
			foreach (Behaviour b in Live().ToArray())
				Call(b, message, args);
		}

		static void Each(string message)
		{
			foreach (Behaviour b in Live().ToArray())
			{
				if (b.started && IsLive(b))
					Call(b, message);
			}
		}

		static IEnumerable<Behaviour> Live()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b != null && IsLive(b))
						yield return b;
				}
			}
		}

		// An object whose destruction waits for the end of the frame gets no more messages.
		static bool IsLive(Behaviour b)
		{
			if (b.destroyed || b.doomed || !b.onEnabled || !b.enabled || !b.gameObject.activeInHierarchy)
				return false;
			for (Transform t = b.transform; t != null; t = t.parent)
			{
				if (t.gameObject.doomed)
					return false;
			}
			return true;
		}

		// Brings the messages of an object and its children up to date with their activity:
		// Awake when first active, then OnEnable; OnDisable when switched off.
		internal static void Sync(GameObject go)
		{
			if (loading || go == null)
				return;
			bool active = go.activeInHierarchy;
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b == null || b.destroyed)
					continue;
				if (active && !b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
				bool on = go.activeInHierarchy && b.enabled;
				if (on && !b.onEnabled)
				{
					b.onEnabled = true;
					Call(b, "OnEnable");
				}
				else if (!on && b.onEnabled)
				{
					b.onEnabled = false;
					Call(b, "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				Sync(child.gameObject);
		}

		internal static void Call(Component target, string message, params object[] args)
		{
			MethodInfo m = Find(target.GetType(), message);
			if (m == null)
				return;
			try
			{
				m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				// The engine logs a script's exception and goes on.
				Errors.Add(e.InnerException);
				Debug.Log("Exception in " + target.GetType().Name + "." + message + ": " + e.InnerException);
			}
		}

		static MethodInfo Find(Type type, string message)
		{
			MethodInfo found;
			if (messages.TryGetValue((type, message), out found))
				return found;
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
				if (found != null)
					break;
			}
			messages[(type, message)] = found;
			return found;
		}

		internal static Type FindType(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
				.First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
		}

		internal static void QueueDestroy(Object o)
		{
			if (o)
			{
				o.doomed = true;
				doomed.Add(o);
			}
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed)
				return;
			foreach (Transform child in go.transform.children.ToArray())
				DestroyNow(child.gameObject);
			foreach (Component c in go.components.ToArray())
				DestroyComponent(c);
			go.destroyed = true;
			objects.Remove(go);
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
		}

		static void DestroyComponent(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && b.onEnabled)
			{
				b.onEnabled = false;
				Call(b, "OnDisable");
			}
			if (b != null && b.awoken)
				Call(b, "OnDestroy");
			c.destroyed = true;
		}

		// OnMouseDown goes to objects whose collider lies under the pointer, seen from the main camera.
		static void MouseDown()
		{
			Camera cam = Camera.main;
			if (cam == null)
				return;
			Vector3 p = cam.transform.position + Input.mousePosition;
			foreach (Collider c in Physics.Colliders())
			{
				Bounds b = c.bounds;
				if (p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y)
				{
					foreach (Component comp in c.gameObject.components.ToArray())
					{
						if (comp is Behaviour && IsLive((Behaviour)comp))
							Call(comp, "OnMouseDown");
					}
				}
			}
		}

		internal static void RequestScene(int level) { sceneToLoad = level; }
	}

	public static class Time
	{
		public static float deltaTime = 1f / 30f;
		public static float time;
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow
	}

	public static class Input
	{
		static bool held, wasHeld, nextHeld;
		static Vector3 nextPosition;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();
		static string nextString = "";

		public static Vector3 mousePosition { get; private set; }
		public static string inputString { get; private set; } = "";
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		// The host's side: what the next frame sees.
		public static void SetMouse(Vector2 position, bool down) { nextPosition = position; nextHeld = down; }
		public static void PressKey(KeyCode key) { nextKeys.Add(key); }
		public static void Type(string text) { nextString += text; }

		internal static void BeginFrame()
		{
			held = nextHeld;
			mousePosition = nextPosition;
			keysDown.Clear();
			keysDown.UnionWith(nextKeys);
			nextKeys.Clear();
			inputString = nextString;
			nextString = "";
		}

		internal static void EndFrame()
		{
			wasHeld = held;
		}

		internal static void Reset()
		{
			held = wasHeld = nextHeld = false;
			nextPosition = Vector3.zero;
			mousePosition = Vector3.zero;
			keysDown.Clear();
			nextKeys.Clear();
			inputString = nextString = "";
		}
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static string persistentDataPath = Path.GetFullPath("save");
		public static string dataPath { get { return persistentDataPath; } }
		public static int loadedLevel;

		/// <summary>Ends the scene at the end of this frame and has the host build scene n.</summary>
		public static void LoadLevel(int level) { Engine.RequestScene(level); }

		public static void Quit()
		{
			Engine.Send("OnApplicationQuit");
			PlayerPrefs.Save();
			Engine.QuitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			Engine.Log.Add(line);
			Console.WriteLine(line);
		}
	}

	// Kept in memory, read at first use from a file under persistentDataPath and written there on Save.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null)
					return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
				{
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						string key = Uri.UnescapeDataString(p[1]), text = Uri.UnescapeDataString(p[2]);
						values[key] = p[0] == "i" ? int.Parse(text) : p[0] == "f" ? float.Parse(text, System.Globalization.CultureInfo.InvariantCulture) : (object)text;
					}
				}
				return values;
			}
		}

		internal static void Unload() { values = null; }

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" +
				Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value is float ?
				((float)p.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : p.Value.ToString())));
		}
	}

	public class GUIStyle { }

	public static class GUI
	{
		/// <summary>The text as this frame's typed input edits it.</summary>
		public static string TextArea(Rect position, string text, GUIStyle style)
		{
			foreach (char c in Input.inputString)
			{
				if (c == '\b')
					text = text.Length > 0 ? text.Substring(0, text.Length - 1) : text;
				else
					text += c;
			}
			return text;
		}
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	// The device's video player: the stand-in records the movie asked for.
	public static class Handheld
	{
		public static string LastMovie;
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { LastMovie = path; }
	}
}
