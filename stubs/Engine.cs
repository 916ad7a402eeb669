// Stand-in for the Unity engine: the frame loop that the host runs, levels, time, input and settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static int frameCount;
		// one builder per level name, in build order; a load destroys the scene and runs the builder
		public static List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		static List<Routine> routines = new List<Routine>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wait;
		}

		/// <summary>
		/// Every frame advances a fixed 1/60 second, unlike Unity, whose deltaTime is the measured
		/// time since the previous frame.
		/// </summary>
		public static void Frame() { Frame(1 / 60f); }
		public static void Frame(float step) {
			Time.deltaTime = step * Time.timeScale;
			Each(b => { if (!b.started) { b.started = true; Send(b, "Start"); } });
			Physics.Step(Time.deltaTime);
			Each(b => { if (b.started) Send(b, "Update"); });
			foreach (Routine r in routines.ToArray()) {
				r.wait -= Time.deltaTime;
				if (!r.owner || r.wait <= 0) routines.Remove(r);
				if (r.owner && r.wait <= 0) Run(r.owner, r.steps);
			}
			GUI.drawn.Clear();
			Each(b => { if (b.started) { GUI.Reset(); Send(b, "OnGUI"); } });
			Object.RunDestroys(Time.deltaTime);
			AudioSource.played.RemoveAll(a => !a && a.playedFrame == frameCount);
			Input.EndFrame();
			frameCount++;
			if (Application.next != null) Load(Application.next);
		}

		public static void Load(string level) {
			Object.ClearAll();
			routines.Clear();
			Application.next = null;
			Application.loadedLevel = levels.FindIndex(l => l.Key == level);
			Application.loading = true;
			levels[Application.loadedLevel].Value();
			Application.loading = false;
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.transform.parent == null) Wake(go);
		}

		static void Each(Action<MonoBehaviour> call) {
			foreach (GameObject go in GameObject.all.ToArray())
				foreach (Component c in go.components.ToArray()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.awoken && b.enabled && go.activeInHierarchy) call(b);
				}
		}

		// Awake and OnEnable for the scripts of an active object that have not woken yet
		internal static void Wake(GameObject go) {
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (!c.awoken) {
					c.awoken = true;
					if (!(c is MonoBehaviour)) continue;
					Send(c, "Awake");
					if (((Behaviour)c).enabled) Send(c, "OnEnable");
				}
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		internal static void Run(MonoBehaviour owner, IEnumerator steps) {
			if (!steps.MoveNext()) return;
			WaitForSeconds w = steps.Current as WaitForSeconds;
			routines.Add(new Routine { owner = owner, steps = steps, wait = w != null ? w.seconds : 0 });
		}

		// a script message: an exception is printed and the frame goes on, as in the engine
		internal static void Send(Object target, string message, params object[] args) {
			MethodInfo m = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
		}

		internal static Type FindType(string name) {
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name) ?? a.GetType("UnityEngine." + name)).First(t => t != null);
		}
	}

	public static class Application {
		public static int loadedLevel;
		internal static bool loading;
		internal static string next;
		public static void LoadLevel(string name) { next = name; }
		public static void LoadLevel(int index) { next = Engine.levels[index].Key; }
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
		public static int frameCount { get { return Engine.frameCount; } }
	}

	public static class Screen {
		/// <summary>
		/// A fixed 480 by 800 screen, unlike Unity, where these report the real display size.
		/// </summary>
		public static int width = 480;
		public static int height = 800;
	}

	public static class Debug {
		/// <summary>
		/// Always true here, unlike Unity, where a release build gives false.
		/// </summary>
		public static bool isDebugBuild = true;
	}

	public enum KeyCode { LeftArrow, RightArrow, DownArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	// set by the host for each frame
	public static class Input {
		public static HashSet<string> keys = new HashSet<string>();
		public static bool[] mouse = new bool[3];
		public static Vector3 mousePosition;
		internal static Vector3 downPosition;	// where the left button last went down
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		static HashSet<string> lastKeys = new HashSet<string>();
		static bool[] lastMouse = new bool[3];

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int i) { return touches[i]; }
		static string Name(KeyCode k) { return k.ToString().Replace("Arrow", "").ToLower(); }
		public static bool GetKey(string k) { return keys.Contains(k); }
		public static bool GetKey(KeyCode k) { return GetKey(Name(k)); }
		public static bool GetKeyDown(string k) { return keys.Contains(k) && !lastKeys.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return GetKeyDown(Name(k)); }
		public static bool GetMouseButton(int b) { return mouse[b]; }
		public static bool GetMouseButtonDown(int b) { return mouse[b] && !lastMouse[b]; }
		public static bool GetMouseButtonUp(int b) { return !mouse[b] && lastMouse[b]; }
		internal static void EndFrame() {
			if (GetMouseButtonDown(0)) downPosition = mousePosition;
			lastKeys = new HashSet<string>(keys);
			lastMouse = (bool[])mouse.Clone();
		}
	}

	// kept in memory
	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory and are lost when the process ends, unlike Unity, which saves
		/// them; only ints are kept.
		/// </summary>
		static Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Random {
		static System.Random random = new System.Random(0);
		public static int seed { set { random = new System.Random(value); } }
		public static int Range(int min, int max) { return min < max ? random.Next(min, max) : min; }
	}
}
