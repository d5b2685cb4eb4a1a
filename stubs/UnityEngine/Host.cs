// Host side of the plain stand-in for the Unity engine: the part the Unity player plays, not engine API.
// It holds the scene and prefab tables, runs frames (life cycle, coroutines, destroys, level loads),
// delivers messages by name, and feeds one frame's input: a key, a tap, a drag or a pinch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator routine; public string name; public double until; public int frame; }

		public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		public static List<string> log = new List<string>();
		const float frameTime = 0.02f;
		public static bool quit;
		internal static List<GameObject> all = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<(Object target, double at)> destroys = new List<(Object, double)>();
		internal static double now;
		internal static int levelToLoad = -1;
		static int frame;
		static bool building;
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		public static void Print (string line) { log.Add(line); Console.WriteLine(line); }

		public static void Prefab (string name, Func<GameObject> build) { prefabs[name] = new GameObject(name, build); }

		internal static IEnumerable<GameObject> Active () { return all.Where(g => g.activeInHierarchy).ToList(); }

		internal static IEnumerable<GameObject> Subtree (GameObject root, bool activeOnly)
		{
			if (activeOnly && !root.activeInHierarchy) yield break;
			yield return root;
			foreach (Transform child in root.transform.children.ToList())
				if (child.gameObject.activeSelf)
					foreach (GameObject g in Subtree(child.gameObject, false)) yield return g;
		}

		public static void Load (int index)
		{
			foreach (GameObject g in all) Gone(g);
			all.Clear(); routines.Clear(); destroys.Clear();
			levelToLoad = -1;
			Application.loadedLevel = index;
			building = true;
			scenes[index]();
			building = false;
			foreach (GameObject g in all.Where(g => g.transform.parent == null).ToList())
				if (g.activeSelf) Activated(g);
		}

		internal static Object Instantiate (Object original)
		{
			GameObject prefab = (GameObject)original;
			building = true;
			GameObject instance = prefab.prefab();
			building = false;
			if (instance.activeSelf) Activated(instance);
			return instance;
		}

		// Awake, then Main (a converted script's body), then OnEnable, for each behaviour that becomes active.
		internal static void Activated (GameObject root)
		{
			if (building) return;
			foreach (GameObject g in Subtree(root, false).ToList())
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList()) Wake(mb);
		}

		internal static void Wake (MonoBehaviour mb)
		{
			if (building || !mb) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
				Call(mb, "Main");
			}
			if (mb.enabled) Call(mb, "OnEnable");
		}

		internal static void Deactivated (GameObject root)
		{
			if (building) return;
			foreach (GameObject g in Subtree(root, false).ToList())
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
					if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
			routines.RemoveAll(r => !r.owner || !r.owner.gameObject.activeInHierarchy);
		}

		static void Gone (GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
		}

		static void Remove (Object target)
		{
			if (!target) return;
			if (target is GameObject g)
			{
				if (g.activeInHierarchy) Deactivated(g);
				foreach (GameObject x in Subtree(g, false).ToList()) { all.Remove(x); Gone(x); }
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			}
			else
			{
				target.destroyed = true;
				((Component)target).gameObject.components.Remove((Component)target);
			}
			routines.RemoveAll(r => !r.owner || !r.owner.gameObject.activeInHierarchy);
		}

		internal static MethodInfo Method (Type type, string name, int argc)
		{
			if (methods.TryGetValue((type, name, argc), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
			return methods[(type, name, argc)] = m;
		}

		static bool Invoke (MonoBehaviour mb, MethodInfo m, object[] args)
		{
			if (m == null) return false;
			try
			{
				if (m.Invoke(mb, args) is IEnumerator routine) StartRoutine(mb, routine, null);
			}
			catch (TargetInvocationException e) { Exception(e.InnerException); }
			return true;
		}

		internal static void Call (MonoBehaviour mb, string name) { Invoke(mb, Method(mb.GetType(), name, 0), null); }

		static void Exception (Exception e)
		{
			Print(e.GetType().Name + ": " + e.Message + "\n" + string.Join("\n", (e.StackTrace ?? "").Split('\n').Take(3)));
		}

		internal static void Send (GameObject target, string name, object value, bool hasValue)
		{
			bool received = false;
			foreach (MonoBehaviour mb in target.components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo m = hasValue ? Method(mb.GetType(), name, 1) : null;
				object[] args = null;
				if (m != null)
				{
					Type type = m.GetParameters()[0].ParameterType;
					args = new[] { value is string s && type != typeof(string) ? Convert.ChangeType(s, type) : value };
				}
				else m = Method(mb.GetType(), name, 0);
				received |= Invoke(mb, m, args);
			}
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return;
			}
			Routine r = new Routine { owner = owner, routine = routine, name = name };
			routines.Add(r);
			Advance(r);
		}

		static void Advance (Routine r)
		{
			r.frame = frame;
			bool more;
			try { more = r.routine.MoveNext(); }
			catch (Exception e) { Exception(e); more = false; }
			if (!more) routines.Remove(r);
			else r.until = now + (r.routine.Current is WaitForSeconds w ? w.seconds : 0);
		}

		static List<MonoBehaviour> Running ()
		{
			return Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.awoken).ToList();
		}

		static void Each (string message, bool starting = false)
		{
			foreach (MonoBehaviour mb in Running())
			{
				if (!mb || !mb.enabled || !mb.gameObject.activeInHierarchy || mb.started == starting) continue;
				mb.started = true;
				Call(mb, message);
			}
		}

		// One frame: Start for new behaviours, Update (with the UI's events), coroutines, LateUpdate, OnGUI,
		// then destroys and a pending level load.
		public static void Step (float seconds, Action uiEvents = null)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			Each("Start", true);
			Each("Update");
			uiEvents?.Invoke();
			foreach (Routine r in routines.ToList())
				if (routines.Contains(r) && r.frame != frame && now >= r.until - 1e-6) Advance(r);
			Each("LateUpdate");
			Each("OnGUI");
			foreach (var d in destroys.Where(d => d.at <= now + 1e-6).ToList())
			{
				destroys.Remove(d);
				Remove(d.target);
			}
			Input.ResetInputAxes();
			Input.touches = new Touch[0];
			if (levelToLoad >= 0) Load(levelToLoad);
		}

		public static void Wait (float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / frameTime) && !quit; i++) Step(frameTime);
		}

		static void Touches (params (TouchPhase phase, Vector2 at, Vector2 delta)[] touches)
		{
			Input.touches = touches.Select(t => new Touch { phase = t.phase, position = t.at, deltaPosition = t.delta }).ToArray();
			Step(frameTime);
		}

		// Where the object stands on screen: UI objects are in screen pixels, others go through the main camera.
		static Vector2 ScreenPoint (GameObject g)
		{
			Vector3 p = g.transform.position;
			Camera cam = Camera.main;
			if (g.transform is RectTransform || !cam) return new Vector2(p.x, p.y);
			float pixels = Screen.height / (2 * cam.orthographicSize);
			Vector3 at = cam.transform.position;
			return new Vector2((p.x - at.x) * pixels + Screen.width / 2f, (p.y - at.y) * pixels + Screen.height / 2f);
		}

		static void MouseMessage (GameObject g, string name)
		{
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList()) Call(mb, name);
		}

		// What a tap at a world point reaches: the active object nearest the camera (lowest z) whose enabled
		// Collider2D, with its sprite's rectangle, covers the point.
		static GameObject Hit (Vector3 at)
		{
			// Unity finds OnMouseDown targets by raycasting against the collider's own shape. This
			// stub instead tests the point against the SpriteRenderer's bounds size around the
			// object's position, so an object without a SpriteRenderer is never hit.
			return Active().Where(g => !(g.transform is RectTransform) && g.GetComponent<Collider2D>() is Collider2D c && c.enabled
				&& g.GetComponent<SpriteRenderer>() is SpriteRenderer r && Math.Abs(at.x - g.transform.position.x) <= r.bounds.size.x / 2
				&& Math.Abs(at.y - g.transform.position.y) <= r.bounds.size.y / 2).OrderBy(g => g.transform.position.z).FirstOrDefault();
		}

		// A tap at the object's point: a UI object takes its own tap, a world object's goes to what is in front there.
		public static void Tap (GameObject g, float held)
		{
			GameObject hit = g.transform is RectTransform ? g : Hit(g.transform.position);
			Collider2D collider = hit ? hit.GetComponent<Collider2D>() : null;
			if (collider == null || !collider.enabled)
			{
				Print("tap: " + g.name + " takes no taps");
				return;
			}
			Vector2 at = ScreenPoint(g), none = new Vector2(0, 0);
			Input.mousePosition = new Vector3(at.x, at.y);
			Input.mouseDown = true;
			MouseMessage(hit, "OnMouseDown");
			Touches((TouchPhase.Began, at, none));
			for (int i = 1; i < Math.Round(held / frameTime); i++) Touches((TouchPhase.Stationary, at, none));
			Touches((TouchPhase.Ended, at, none));
			MouseMessage(hit, "OnMouseUp");
		}

		public static void Click (GameObject g, string method, string argument)
		{
			UI.Selectable button = g.GetComponent<UI.Selectable>();
			if (button != null && (!button.interactable || button.GetComponentInParent(typeof(CanvasGroup)) is CanvasGroup group && !group.interactable))
			{
				Print("click: " + g.name + " is not interactable");
				return;
			}
			Input.mouseDown = true;
			Step(frameTime, () => Send(g, method, argument, argument != null));
		}

		public static void Key (string name)
		{
			Input.keysHeld.Add(name.ToLower());
			if (Enum.TryParse(name, true, out KeyCode key)) Input.keysUp.Add(key);
			Step(frameTime);
		}

		public static void Drag (float dx, float dy)
		{
			Vector2 from = new Vector2(Screen.width / 2f, Screen.height / 2f), by = new Vector2(dx, dy);
			Vector2 to = new Vector2(from.x + dx, from.y + dy);
			Touches((TouchPhase.Began, from, new Vector2(0, 0)));
			Touches((TouchPhase.Moved, to, by));
			Touches((TouchPhase.Ended, to, new Vector2(0, 0)));
		}

		public static void Pinch (float distance)
		{
			float h = Screen.height / 2f, half = distance / 2;
			Vector2 a = new Vector2(540, h), b = new Vector2(740, h), none = new Vector2(0, 0);
			Vector2 a2 = new Vector2(540 - half, h), b2 = new Vector2(740 + half, h);
			Touches((TouchPhase.Began, a, none), (TouchPhase.Began, b, none));
			Touches((TouchPhase.Moved, a2, new Vector2(-half, 0)), (TouchPhase.Moved, b2, new Vector2(half, 0)));
			Touches((TouchPhase.Ended, a2, none), (TouchPhase.Ended, b2, none));
		}
	}
}
