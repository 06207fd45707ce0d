// Stand-in for the Unity engine (not the engine itself): the frame loop, scenes, time, input, saved
// data and the application. Engine is the stand-in's own entry point, not Unity's: the start
// program registers scene builders, loads the first scene, runs frames and presses keys through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>The stand-in's own entry points (not Unity's): scenes, frames, keys and prefabs.</summary>
	public static class Engine
	{
		internal class Timer { public MonoBehaviour owner; public float at; public Action run; public bool invoke; }

		public const float FrameTime = 0.02f;
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static bool Quit;
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Timer> timers = new List<Timer>();
		internal static string sceneName = "", pendingScene;
		internal static KeyCode? pressed, down;
		static bool building;

		/// <summary>Destroys every object and forgets every timer and pending input; the next LoadScene starts afresh.</summary>
		public static void Reset()
		{
			foreach (GameObject go in roots.ToArray()) Destroy(go);
			roots.Clear(); timers.Clear(); pendingScene = null; pressed = down = null; Quit = false;
			Time.timeScale = 1f; Time.time = 0f; AudioListener.pause = false; AudioListener.volume = 1f;
		}

		/// <summary>Takes an object out of the scene: like a prefab asset, nothing updates or finds it until it is instantiated.</summary>
		public static GameObject Prefab(GameObject go) { go.prefab = true; return go; }

		/// <summary>Loads a scene at once (the first one), as at the end of a frame.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in roots.ToArray())
				if (!go.keep) Destroy(go);
			sceneName = name;
			building = true;
			try { Scenes[name](); } finally { building = false; }
			foreach (GameObject go in roots.ToArray())
				if (!go.prefab) Activate(go);
		}

		/// <summary>Presses a key: Input.GetKeyDown sees it in the next frame only.</summary>
		public static void PressKey(KeyCode key) { pressed = key; }

		/// <summary>Runs frames for that many seconds of game time (real frames run also while time is stopped).</summary>
		public static void Run(float seconds)
		{
			for (int i = 0, n = Math.Max(1, (int)Math.Round(seconds / FrameTime)); i < n && !Quit; i++) Frame();
		}

		/// <summary>One frame: Start for new behaviours, Update for enabled ones, due timers and coroutines, then a pending scene load.</summary>
		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			down = pressed; pressed = null;
			List<Behaviour> live = Active().SelectMany(g => g.components).OfType<Behaviour>().ToList();
			foreach (Behaviour b in live)
				if (!b.started && Runs(b)) { b.started = true; Send(b, "Start"); }
			foreach (Behaviour b in live)
				if (Runs(b)) Send(b, "Update");
			foreach (Timer t in timers.Where(t => t.at <= Time.time).OrderBy(t => t.at).ToList())
			{
				timers.Remove(t);
				if (t.owner == null || (!t.owner.destroyed && t.owner.gameObject.activeInHierarchy)) Call(() => { t.run(); return null; });
			}
			down = null;
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
		}

		static bool Runs(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && b.gameObject.inScene; }

		internal static IEnumerable<GameObject> Active() { return Objects(false); }

		/// <summary>Every object in the scene (the active ones only, or all), parents before children.</summary>
		public static IEnumerable<GameObject> Objects(bool inactiveToo)
		{
			var stack = new Stack<GameObject>(roots.Where(g => !g.prefab && (inactiveToo || g.active)).Reverse());
			while (stack.Count > 0)
			{
				GameObject go = stack.Pop();
				yield return go;
				for (int i = go.transform.children.Count - 1; i >= 0; i--)
					if (inactiveToo || go.transform.children[i].gameObject.active) stack.Push(go.transform.children[i].gameObject);
			}
		}

		internal static GameObject Owner(Object o) { return o as GameObject ?? ((Component)o).gameObject; }

		/// <summary>Awake and OnEnable for what has become active under go.</summary>
		internal static void Activate(GameObject go)
		{
			if (building || !go.active) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
				if (c is Behaviour b && b.enabled && !b.enabledNotified) Notify(b, true);
			}
			foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is Behaviour b && b.enabledNotified) Notify(b, false);
				timers.RemoveAll(t => t.owner == c && !t.invoke);
			}
			foreach (Transform child in go.transform.children.ToArray()) Deactivate(child.gameObject);
		}

		internal static void Notify(Behaviour b, bool on)
		{
			b.enabledNotified = on;
			Send(b, on ? "OnEnable" : "OnDisable");
		}

		internal static void Destroy(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is Component c && !(obj is Transform))
			{
				End(c);
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject go = Owner(obj);
			foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
			foreach (Component comp in go.components.ToArray()) End(comp);
			go.destroyed = true;
			if (go.transform._parent != null) go.transform._parent.children.Remove(go.transform); else roots.Remove(go);
		}

		/// <summary>OnDisable and OnDestroy where they are owed; the component's timers and coroutines stop.</summary>
		static void End(Component c)
		{
			if (c is Behaviour b && b.enabledNotified) Notify(b, false);
			if (c.awoken) Send(c, "OnDestroy");
			c.destroyed = true;
			timers.RemoveAll(t => t.owner == c);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Calls a method without arguments by name, private ones included, as Unity's messages and Invoke do.</summary>
		internal static void Send(object target, string method)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, method), out MethodInfo m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[(type, method)] = m;
			}
			if (m == null) return;
			object result = Call(() => m.Invoke(target, null));
			if (result is IEnumerator routine && target is MonoBehaviour mb) Step(mb, routine);
		}

		/// <summary>Runs script code; as in Unity, an exception is logged and the frame goes on.</summary>
		public static object Call(Func<object> code)
		{
			try { return code(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Debug.Log(e.GetType().Name + ": " + e.Message);
				return null;
			}
		}

		internal static void After(MonoBehaviour owner, float delay, Action run, bool invoke = false)
		{
			timers.Add(new Timer { owner = owner, at = Time.time + delay, run = run, invoke = invoke });
		}

		/// <summary>Runs a coroutine up to its next yield; WaitForSeconds resumes it in scaled time, anything else next frame.</summary>
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (owner.destroyed) return;
			if (!(bool)(Call(() => routine.MoveNext()) ?? false)) return;
			float delay = routine.Current is WaitForSeconds w ? w.seconds : 0f;
			After(owner, delay, () => Step(owner, routine));
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation { public bool isDone; }

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { None = 0, Escape = 27, Space = 32 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.down == key; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.sceneName; } }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void Quit() { Engine.Quit = true; Debug.Log("Application.Quit"); }
	}

	public static class Screen { public static int sleepTimeout; }
	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
	public static class Handheld { public static void Vibrate() { Debug.Log("The phone vibrates"); } }

	/// <summary>Saved data in a plain text file (one "type key value" line each); the path comes from the environment variable PLAYERPREFS_FILE.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string loaded;

		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

		static Dictionary<string, object> Values()
		{
			if (loaded == Path) return values;
			loaded = Path;
			values.Clear();
			if (!File.Exists(loaded)) return values;
			foreach (string line in File.ReadAllLines(loaded))
			{
				string[] p = line.Split('\t');
				if (p.Length < 3) continue;
				values[p[1]] = p[0] == "int" ? int.Parse(p[2]) : p[0] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
			}
			return values;
		}

		static void Set(string key, object value)
		{
			Values()[key] = value;
			File.WriteAllLines(loaded, values.Select(kv => (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t" + kv.Key + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
		}

		static T Get<T>(string key, T defaultValue) { return Values().TryGetValue(key, out object v) && v is T t ? t : defaultValue; }

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void DeleteAll() { Values().Clear(); File.WriteAllText(loaded, ""); }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name; }

	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
		public static Scene GetActiveScene() { return new Scene { name = Engine.sceneName }; }
	}
}
