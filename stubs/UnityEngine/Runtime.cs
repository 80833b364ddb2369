// Stand-in for Unity: time, levels, prefs, input, GUI, and the frame loop that calls the scripts' messages. Not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float timeScale = 1;
		public static int renderedFrameCount;
		/// <summary>One frame lasts 1/Application.targetFrameRate seconds (1/60 while unset), times timeScale.</summary>
		public static float deltaTime { get { return timeScale / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60); } }
		/// <summary>
		/// smoothDeltaTime equals deltaTime in this stub; in Unity it is smoothed over recent
		/// frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static int loadedLevel;
		internal static int? pendingLevel;
		/// <summary>At the end of the frame the scene is emptied and level n is built again.</summary>
		public static void LoadLevel(int n) { pendingLevel = n; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs are held only in memory in this stub, while Unity's PlayerPrefs persist between
		/// sessions.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// DrawRay is empty in this stub; Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Set by the host.</summary>
	public static class Input
	{
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 800 by 480 unless the host sets it; Unity reports the real screen
		/// or window size.
		/// </summary>
		public static int width = 800, height = 480;
	}

	/// <summary>Immediate-mode GUI; coordinates have their origin at the top left.</summary>
	public static class GUI
	{
		public static Color backgroundColor;
		/// <summary>The host's click, used up by the first Button that holds it.</summary>
		public static Vector2? pendingClick;

		public static bool Button(Rect position, string text) { return Clicked(position); }
		public static bool Button(Rect position, Texture image) { return Clicked(position); }
		/// <summary>
		/// Labels draw nothing in this stub; Unity draws their text or image.
		/// </summary>
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, Texture image) { }

		static bool Clicked(Rect position)
		{
			if (pendingClick == null || !position.Contains(pendingClick.Value)) return false;
			pendingClick = null;
			return true;
		}
	}

	/// <summary>The frame loop, for the host: levels, scene roots and one frame at a time.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Object> pendingDestroys = new List<Object>();
		static readonly HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		public static void RegisterLevel(int n, Action build) { levels[n] = build; }

		/// <summary>Empties the scene and builds level n at once.</summary>
		public static void Load(int n)
		{
			roots.Clear(); colliders.Clear(); overlaps.Clear(); pendingDestroys.Clear();
			Application.loadedLevel = n;
			levels[n]();
		}

		/// <summary>Every object of the scene in hierarchy order.</summary>
		public static List<GameObject> Objects()
		{
			var list = new List<GameObject>();
			foreach (GameObject root in roots.ToList()) Tree(root, list);
			return list;
		}
		static void Tree(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform child in go.transform.children) Tree(child.gameObject, list);
		}

		static List<MonoBehaviour> Scripts(bool started)
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject root in roots.ToList()) ActiveScripts(root, started, list);
			return list;
		}
		static void ActiveScripts(GameObject go, bool started, List<MonoBehaviour> list)
		{
			if (!go.activeSelf) return;
			foreach (Component c in go.components)
				if (c is MonoBehaviour s && s.started == started) list.Add(s);
			foreach (Transform child in go.transform.children) ActiveScripts(child.gameObject, started, list);
		}

		/// <summary>Sends a message, found by name, private or public; an exception is logged and the frame goes on.</summary>
		public static void Send(MonoBehaviour script, string message, params object[] args)
		{
			var key = (script.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method))
				messages[key] = method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null);
			if (method == null || !script.gameObject.activeInHierarchy) return;
			try { method.Invoke(script, args); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(script.GetType().Name + "." + message + ": " + e.InnerException); }
		}

		public static void Frame()
		{
			for (var fresh = Scripts(false); fresh.Count > 0; fresh = Scripts(false))
			{
				foreach (var s in fresh.Where(s => !s.awoken)) { s.awoken = true; Send(s, "Awake"); }
				foreach (var s in fresh) { s.started = true; Send(s, "Start"); }
			}
			var scripts = Scripts(true);
			foreach (var s in scripts) Send(s, "Update");
			foreach (var s in scripts) Send(s, "LateUpdate");
			Triggers();
			foreach (var s in Scripts(true)) Send(s, "OnGUI");
			GUI.pendingClick = null;
			foreach (Object o in pendingDestroys.ToList()) Remove(o);
			pendingDestroys.Clear();
			if (Application.pendingLevel is int level) { Application.pendingLevel = null; Load(level); }
			Time.time += Time.deltaTime;
			Time.renderedFrameCount++;
		}

		static void Remove(Object o)
		{
			if (o is Component c && !(o is Transform)) { c.gameObject.components.Remove(c); colliders.Remove(c as Collider); return; }
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			if (go.destroyed) return;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			roots.Remove(go);
			var parts = new List<GameObject>();
			Tree(go, parts);
			foreach (GameObject part in parts) { part.destroyed = true; colliders.RemoveAll(part.components.Contains); }
		}

		/// <summary>When two active colliders begin to overlap, OnTriggerEnter goes to the scripts of both objects.</summary>
		static void Triggers()
		{
			List<Collider> boxes = colliders.Where(c => c.gameObject.activeInHierarchy).ToList();
			foreach (Collider c in boxes) c.Bounds();
			boxes.Sort((a, b) => a.min.z.CompareTo(b.min.z));
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count && boxes[j].min.z <= boxes[i].max.z; j++)
				{
					Collider a = boxes[i], b = boxes[j];
					if (a.max.x < b.min.x || b.max.x < a.min.x || a.max.y < b.min.y || b.max.y < a.min.y) continue;
					var pair = a.instanceId < b.instanceId ? (a, b) : (b, a);
					now.Add(pair);
					if (overlaps.Contains(pair)) continue;
					// Unlike Unity, this stub sends trigger messages without needing a Rigidbody
					// or an isTrigger flag. It sends only OnTriggerEnter, never OnTriggerStay or
					// OnTriggerExit.
					foreach (var s in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(s, "OnTriggerEnter", b);
					foreach (var s in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(s, "OnTriggerEnter", a);
				}
			overlaps.Clear();
			overlaps.UnionWith(now);
		}
	}
}
