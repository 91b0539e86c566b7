/*
 * Stand-in for the Unity player loop, and the host's entry to it (Engine is not a Unity API):
 * register and load scenes built in code, feed input, and step frames. A frame runs Awake and
 * OnEnable of new objects, trigger contacts, Start, Update, coroutines, Invoke, LateUpdate, then
 * the Destroy calls and the level load asked for during the frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float resumeAt; public int resumeFrame; }
		internal class Invocation { public MonoBehaviour owner; public string method; public float at; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		internal static int pendingLevel = -1;
		internal static int loadedLevel = -1;

		/// <summary>Set by Application.Quit; the host's frame loop stops on it.</summary>
		public static bool QuitRequested;
		/// <summary>Everything Debug.Log wrote, and every exception a script threw (logged, as Unity does).</summary>
		public static readonly List<string> Log = new List<string>();
		public static readonly List<Exception> Errors = new List<Exception>();

		// Input, as the host gives it before a frame.
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static readonly bool[] mouseDown = new bool[3], mouseUp = new bool[3];
		public static Vector3 MousePosition;
		public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();

		public static void RegisterScene (int index, Action build) { scenes[index] = build; }

		/// <summary>Destroys every object, then builds the scene registered for index (if any).</summary>
		public static void LoadLevel (int index) {
			foreach (GameObject g in objects.ToArray()) {
				if (g.transform.parent == null) DestroyNow(g);
			}
			pendingDestroy.Clear();
			routines.Clear();
			invokes.Clear();
			contacts.Clear();
			Time.timeSinceLevelLoad = 0;
			loadedLevel = index;
			Action build;
			if (scenes.TryGetValue(index, out build)) Build(build);
		}

		/// <summary>Runs build, which makes objects and sets their fields as a scene file would, then wakes them.</summary>
		public static void Build (Action build) {
			build();
			AwakePending();
		}

		/// <summary>A template object: it never runs, and Instantiate clones it.</summary>
		public static GameObject Prefab (string name) {
			GameObject g = new GameObject(name);
			g.prefab = true;
			return g;
		}

		public static void Touch (int fingerId, float x, float y, TouchPhase phase) {
			touches.RemoveAll(t => t.fingerId == fingerId);
			touches.Add(new Touch { fingerId = fingerId, position = new Vector2(x, y), phase = phase });
		}

		/// <summary>A press (down) or release of a mouse button, seen for the next frame.</summary>
		public static void MouseButton (int button, bool down) {
			(down ? mouseDown : mouseUp)[button] = true;
		}

		public static void ClearInput () {
			touches.Clear();
			Array.Clear(mouseDown, 0, 3);
			Array.Clear(mouseUp, 0, 3);
			Axes.Clear();
			Keys.Clear();
		}

		public static void Step (float deltaTime) {
			AwakePending();
			Time.frameCount++;
			Time.realtimeSinceStartup += deltaTime;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Triggers();
			for (int i = 0; i < components.Count; i++) {
				MonoBehaviour m = components[i] as MonoBehaviour;
				if (m == null || m.started || !Runs(m)) continue;
				m.started = true;
				IEnumerator body = Call(m, "Start") as IEnumerator;
				if (body != null) StartRoutine(m, body);
			}
			// Step calls only Update and LateUpdate passes. Unity would also call FixedUpdate and
			// OnGUI, but no FixedUpdate or OnGUI method ever runs here.
			Pass("Update");
			foreach (Routine r in routines.ToArray()) {
				if (routines.Contains(r) && Time.frameCount >= r.resumeFrame && Time.time >= r.resumeAt) Advance(r);
			}
			foreach (Invocation inv in invokes.ToArray()) {
				if (inv.at <= Time.time && invokes.Remove(inv)) Call(inv.owner, inv.method);
			}
			Pass("LateUpdate");
			while (pendingDestroy.Count > 0) {
				Object[] doomed = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in doomed) DestroyNow(o);
			}
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				LoadLevel(level);
			}
			touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touches.Count; i++) {
				touches[i] = new Touch { fingerId = touches[i].fingerId, position = touches[i].position, phase = TouchPhase.Stationary };
			}
			Array.Clear(mouseDown, 0, 3);
			Array.Clear(mouseUp, 0, 3);
		}

		static bool Runs (MonoBehaviour m) {
			return m.awoken && !m.destroyed && m.enabled && m.gameObject.activeInHierarchy;
		}

		static void Pass (string method) {
			for (int i = 0; i < components.Count; i++) {
				MonoBehaviour m = components[i] as MonoBehaviour;
				if (m != null && m.started && Runs(m)) Call(m, method);
			}
		}

		internal static void Attach (GameObject g, Component c) {
			c.owner = g;
			g.components.Add(c);
			components.Add(c);
		}

		internal static List<Component> Live (Type type) {
			List<Component> found = new List<Component>();
			foreach (Component c in components) {
				if (type.IsInstanceOfType(c) && !c.destroyed && c.gameObject.activeInHierarchy && !c.gameObject.IsPrefab) found.Add(c);
			}
			return found;
		}

		// Awake then OnEnable, component by component in the order they were made.
		static void AwakePending () {
			for (int i = 0; i < components.Count; i++) {
				Wake(components[i]);
			}
		}

		static void Wake (Component c) {
			if (c.awoken || c.destroyed || !c.gameObject.activeInHierarchy || c.gameObject.IsPrefab) return;
			c.awoken = true;
			Call(c, "Awake");
			Behaviour b = c as Behaviour;
			if (b != null && b.enabled && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
		}

		internal static void SetActiveState (GameObject g, bool active, bool wasActive) {
			if (g.IsPrefab || wasActive == active) return;
			foreach (Component c in g.GetComponentsInChildren<Component>()) {
				if (!active) {
					routines.RemoveAll(r => r.owner == c);
					if (c.awoken && c is Behaviour && ((Behaviour)c).enabled) Call(c, "OnDisable");
				}
				else if (!c.awoken) Wake(c);
				else if (c is Behaviour && ((Behaviour)c).enabled) Call(c, "OnEnable");
			}
		}

		internal static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(source, map);
			clone.name = source.name + "(Clone)";
			foreach (Object copy in map.Values) {
				if (copy is Component) Remap(copy, map);
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			AwakePending();
			return component != null ? map[component] : clone;
		}

		static GameObject CloneTree (GameObject source, Dictionary<Object, Object> map) {
			GameObject g = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			g._activeSelf = source.activeSelf;
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)c.Copy();
				copy.awoken = copy.started = false;
				Attach(g, copy);
				map[c] = copy;
			}
			for (int i = 0; i < source.transform.childCount; i++) {
				CloneTree(source.transform.GetChild(i).gameObject, map).transform.Reparent(g.transform);
			}
			return g;
		}

		// References into the original object tree point at the clone's parts; arrays are copied.
		static void Remap (Object copy, Dictionary<Object, Object> map) {
			for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue(copy);
					Object found;
					if (value is Object && map.TryGetValue((Object)value, out found)) {
						f.SetValue(copy, found);
					}
					else if (value is Object[]) {
						Array array = (Array)((Array)value).Clone();
						for (int i = 0; i < array.Length; i++) {
							object item = array.GetValue(i);
							if (item != null && map.TryGetValue((Object)item, out found)) array.SetValue(found, i);
						}
						f.SetValue(copy, array);
					}
				}
			}
		}

		static void DestroyNow (Object o) {
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if (g != null) {
				while (g.transform.childCount > 0) {
					GameObject child = g.transform.GetChild(0).gameObject;
					DestroyNow(child);
					child.transform.Reparent(null);
				}
				foreach (Component c in g.components.ToArray()) DestroyNow(c);
				g.destroyed = true;
				g.transform.Reparent(null);
				objects.Remove(g);
				return;
			}
			Component component = (Component)o;
			if (component.awoken) {
				if (component is Behaviour && ((Behaviour)component).enabled && component.gameObject.activeInHierarchy) Call(component, "OnDisable");
				Call(component, "OnDestroy");
			}
			component.destroyed = true;
			components.Remove(component);
			routines.RemoveAll(r => r.owner == component);
			invokes.RemoveAll(i => i.owner == component);
		}

		// A trigger collider sends OnTriggerEnter to both objects on the first frame two colliders overlap.
		static void Triggers () {
			List<Component> live = Live(typeof(Collider));
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++) {
				for (int j = i + 1; j < live.Count; j++) {
					Collider a = (Collider)live[i], b = (Collider)live[j];
					// No Rigidbody is needed here, though Unity needs one on one of the pair. Two
					// non-trigger colliders get nothing, because OnCollisionEnter is never sent.
					// OnTriggerStay and OnTriggerExit are never sent either: a pair that separates
					// just drops out of contacts.
					if (!(a.isTrigger || b.isTrigger) || Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
					now.Add((a, b));
					if (contacts.Contains((a, b))) continue;
					a.gameObject.SendMessage("OnTriggerEnter", b);
					b.gameObject.SendMessage("OnTriggerEnter", a);
				}
			}
			contacts = now;
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Advance(r);
		}

		// yield null or a number waits a frame; WaitForSeconds waits on scaled time.
		static void Advance (Routine r) {
			bool more;
			try {
				more = r.body.MoveNext();
			}
			catch (Exception e) {
				Report(e);
				more = false;
			}
			if (!more) {
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			// Any yielded value other than WaitForSeconds waits one frame, just as null does. That
			// includes a yielded Coroutine, which Unity would wait on until it finished.
			r.resumeAt = wait != null ? Time.time + wait.seconds : float.MinValue;
			r.resumeFrame = Time.frameCount + 1;
		}

		/// <summary>Calls a script's method by name, private ones too, as Unity's messages do.</summary>
		internal static object Call (Component c, string name, object arg = null) {
			if (!(c is MonoBehaviour) || c.destroyed) return null;
			MethodInfo m = Find(c.GetType(), name);
			if (m == null) return null;
			ParameterInfo[] p = m.GetParameters();
			if (p.Length == 1 && arg is string && p[0].ParameterType != typeof(string)) {
				Type type = p[0].ParameterType;
				arg = type.IsEnum ? Enum.Parse(type, (string)arg) : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
			}
			try {
				return m.Invoke(c, p.Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e) {
				Report(e.InnerException);
				return null;
			}
		}

		static MethodInfo Find (Type type, string name) {
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name && m.GetParameters().Length <= 1) {
						found = m;
						break;
					}
				}
			}
			methods[key] = found;
			return found;
		}

		static void Report (Exception e) {
			Errors.Add(e);
			Console.Error.WriteLine(e);
		}
	}
}
