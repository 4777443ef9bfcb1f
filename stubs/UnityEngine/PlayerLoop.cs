// A stand-in for the Unity engine: the player loop. It holds the scene's objects, loads scenes from the
// setups the player gives, sends the messages by name each frame, and takes the player's input.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs the game's scripts in a test world: scenes are set up by name, input calls queue this
	/// frame's keys and pointer, and each Frame wakes new scripts, sends each message once, then
	/// removes what was destroyed.
	/// </summary>
	public static class PlayerLoop
	{
		public static string dataFolder = "data";
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string scene = "";
		public static int frameCount;
		public static bool quit;
		public static List<string> log = new List<string>();
		public static List<Control> Controls = new List<Control>();

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<Control> controls = new List<Control>();
		internal static HashSet<string> keysHeld = new HashSet<string>(), keysDown = new HashSet<string>(), keysUp = new HashSet<string>();
		internal static int mouseDown = -1;
		internal static Vector3 mousePosition;
		internal static bool clickPending;
		internal static Rect? slideRect;
		internal static float slideValue;
		static GameObject hover, lastHover;
		static List<MonoBehaviour> asleep = new List<MonoBehaviour>(), loaded = new List<MonoBehaviour>();
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		public static IEnumerable<GameObject> Objects
		{
			get { foreach (GameObject go in objects.ToArray()) if (!go.destroyed) yield return go; }
		}

		public static IEnumerable<MonoBehaviour> Scripts(GameObject go)
		{
			foreach (Component c in go.components) if (c is MonoBehaviour mb && !mb.destroyed) yield return mb;
		}

		// The first live object's component of that type.
		internal static T First<T>() where T : Component
		{
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (c is T found && !go.destroyed) return found;
			return null;
		}

		// An object of the scene with the game's scripts on it; they wake before the next frame.
		public static GameObject Spawn(string name, params Type[] scripts)
		{
			GameObject go = Prefab(name, scripts);
			go.prefab = false;
			objects.Add(go);
			foreach (Component c in go.components) if (c is MonoBehaviour mb) asleep.Add(mb);
			return go;
		}

		// An asset that the code instantiates: it is in no scene and gets no messages.
		public static GameObject Prefab(string name, params Type[] scripts)
		{
			GameObject go = new GameObject(name) { prefab = true };
			foreach (Type t in scripts)
			{
				Component c = (Component)Activator.CreateInstance(t);
				c.gameObject = go;
				c.name = name;
				go.components.Add(c);
			}
			return go;
		}

		public static void Seed(int seed) { Random.rng = new System.Random(seed); }

		// The engine as a new process has it: no objects, no input, no frames; PlayerPrefs read again.
		public static void Reset()
		{
			objects.Clear(); doomed.Clear(); controls.Clear(); Controls.Clear(); log.Clear(); asleep.Clear(); loaded.Clear();
			keysHeld.Clear(); keysDown.Clear(); keysUp.Clear();
			mouseDown = -1; clickPending = false; slideRect = null; hover = lastHover = null;
			frameCount = 0; quit = false; scene = "";
			PlayerPrefs.Forget();
		}

		public static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out Action setup))
			{
				Debug.Log("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray()) if (!go.kept) Kill(go);
			objects.RemoveAll(go => go.destroyed);
			scene = name;
			setup();
			loaded.AddRange(asleep); asleep.Clear(); // as Unity, the scene wakes after this frame's code
		}

		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = CloneTree(original, original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Place(copy.transform, original.transform);
			Wake();
			return copy;
		}

		static GameObject CloneTree(GameObject original, string name)
		{
			GameObject go = new GameObject(name);
			go.transform.localScale = original.transform.localScale;
			go.transform.euler = original.transform.euler;
			foreach (Component c in original.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)c.Copy();
				copy.gameObject = go;
				if (copy is MonoBehaviour mb) { mb.awoken = mb.started = false; asleep.Add(mb); }
				go.components.Add(copy);
			}
			objects.Add(go);
			foreach (Transform child in original.transform.children)
				if (!child.destroyed) CloneTree(child.gameObject, child.gameObject.name).transform.parent = go.transform;
			return go;
		}

		static void Place(Transform copy, Transform original)
		{
			for (int i = 0; i < copy.children.Count; i++)
			{
				copy.children[i].localPosition = original.children[i].localPosition;
				Place(copy.children[i], original.children[i]);
			}
		}

		// Awake, then Main, for the scripts that are new.
		static void Wake()
		{
			while (asleep.Count > 0)
			{
				List<MonoBehaviour> batch = new List<MonoBehaviour>(asleep);
				asleep.Clear();
				foreach (MonoBehaviour mb in batch) { mb.awoken = true; Send(mb, "Awake"); }
				// Unity has no Main message; this stub sends a parameterless Main to each new
				// script after the batch's Awake calls.
				foreach (MonoBehaviour mb in batch) Send(mb, "Main");
			}
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) Kill(child.gameObject);
		}

		// As Unity: by name on the script's own class, public or not. An exception is printed and the frame goes on.
		public static void Send(MonoBehaviour mb, string message)
		{
			if (mb.destroyed || mb.gameObject.destroyed) return;
			Type type = mb.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages[(type, message)] = method;
			}
			if (method == null) return;
			// A Start that returns IEnumerator runs as a coroutine in Unity; here the returned
			// iterator is dropped, so its body never runs.
			try { method.Invoke(mb, null); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException.ToString()); }
		}

		static void SendAll(GameObject go, string message)
		{
			if (go == null) return;
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb) Send(mb, message);
		}

		public static void Frame()
		{
			asleep.AddRange(loaded); loaded.Clear();
			Wake();
			frameCount++;
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in Objects)
				foreach (Component c in go.components) if (c is MonoBehaviour mb) scripts.Add(mb);
			foreach (MonoBehaviour mb in scripts) if (!mb.started) { mb.started = true; Send(mb, "Start"); }
			// FixedUpdate comes exactly once per frame here, while Unity calls it as often as the
			// fixed time step needs, possibly zero times.
			foreach (MonoBehaviour mb in scripts) Send(mb, "FixedUpdate");
			if (hover != lastHover)
			{
				if (lastHover != null) SendAll(lastHover, "OnMouseExit");
				if (hover != null) SendAll(hover, "OnMouseEnter");
				lastHover = hover;
			}
			if (hover != null)
			{
				SendAll(hover, "OnMouseOver");
				// Unity sends OnMouseDown on the press and OnMouseUp on a later release; this stub
				// sends both in one frame, only for button 0.
				if (mouseDown == 0) { SendAll(hover, "OnMouseDown"); SendAll(hover, "OnMouseUp"); }
			}
			foreach (MonoBehaviour mb in scripts) Send(mb, "Update");
			controls = new List<Control>();
			// Unity usually calls OnGUI several times a frame, once per GUI event; this stub calls
			// it once per script.
			foreach (MonoBehaviour mb in scripts) { GUI.tooltip = ""; Send(mb, "OnGUI"); }
			Controls = controls;
			foreach (Object o in doomed.ToArray())
			{
				if (o is GameObject go) Kill(go);
				else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			}
			doomed.Clear();
			objects.RemoveAll(go => go.destroyed);
			if (hover != null && hover.destroyed) hover = null;
			keysDown.Clear(); keysUp.Clear();
			mouseDown = -1; clickPending = false; slideRect = null;
		}

		// The player's input, for the next frame.
		public static void PressKey(string key) { keysDown.Add(key); keysUp.Add(key); }
		public static void HoldKey(string key) { keysDown.Add(key); keysHeld.Add(key); }
		public static void ReleaseKey(string key) { keysHeld.Remove(key); keysUp.Add(key); }
		public static void ClickGUI(Rect r, int button = 0)
		{
			hover = null;
			mousePosition = new Vector3(r.x + r.width / 2, Screen.height - (r.y + r.height / 2), 0);
			clickPending = true;
			mouseDown = button;
		}
		public static void Slide(Rect r, float value) { slideRect = r; slideValue = value; }
		public static void PointAt(GameObject go)
		{
			hover = go;
			Camera cam = Camera.main;
			if (go != null && cam != null) mousePosition = cam.WorldToScreenPoint(go.transform.position);
		}
		public static void ClickObject(GameObject go, int button) { PointAt(go); mouseDown = button; }

		internal static bool MouseOverGUI(Rect r)
		{
			return hover == null && r.Contains(new Vector2(mousePosition.x, Screen.height - mousePosition.y));
		}
	}
}
