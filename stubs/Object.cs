/*
 * Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
 * Transform. Lifecycle, coroutines, Invoke, SendMessage, Destroy and Instantiate are run by Engine.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		// A destroyed object counts as null, as in Unity.
		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) {
			bool liveA = a, liveB = b;
			return liveA && liveB ? ReferenceEquals(a, b) : liveA == liveB;
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return base.Equals(o); }
		public override int GetHashCode () { return base.GetHashCode(); }

		public static void Destroy (Object obj) { Engine.pendingDestroy.Add(obj); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Engine.Instantiate(original, position, rotation);
		}

		public static Object FindObjectOfType (Type type) {
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		// The array is of the asked type, so `as WeaponSlot[]` works on it.
		public static Object[] FindObjectsOfType (Type type) {
			List<Component> found = Engine.Live(type);
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) {
				result.SetValue(found[i], i);
			}
			return (Object[])result;
		}

		internal Object Copy () { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool prefab;
		internal bool _activeSelf = true;
		public string tag = "Untagged";
		public int layer;

		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return _activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Collider collider { get { return GetComponent<Collider>(); } }

		internal bool IsPrefab { get { return transform.root.gameObject.prefab; } }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			Engine.Attach(this, c);
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T && !c.destroyed) return (T)(object)c;
			}
			return default(T);
		}

		public T[] GetComponents<T> () {
			List<T> list = new List<T>();
			foreach (Component c in components) {
				if (c is T && !c.destroyed) list.Add((T)(object)c);
			}
			return list.ToArray();
		}

		// Like Unity, only active objects are searched, this one included.
		public T[] GetComponentsInChildren<T> () {
			List<T> list = new List<T>();
			Collect(transform, list);
			return list.ToArray();
		}

		static void Collect<T> (Transform t, List<T> list) {
			if (!t.gameObject.activeInHierarchy) return;
			list.AddRange(t.gameObject.GetComponents<T>());
			for (int i = 0; i < t.childCount; i++) {
				Collect(t.GetChild(i), list);
			}
		}

		public void SetActive (bool value) {
			if (_activeSelf == value) return;
			bool was = activeInHierarchy;
			if (!value) Engine.SetActiveState(this, false, was);
			_activeSelf = value;
			if (value) Engine.SetActiveState(this, true, was);
		}

		public bool activeSelf { get { return _activeSelf; } }

		public void SendMessage (string methodName, object value = null) {
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour) Engine.Call(c, methodName, value);
			}
		}

		public static GameObject FindWithTag (string tag) {
			foreach (GameObject g in Engine.objects) {
				// A tag that no object carries gives null in this stub, while Unity throws for a
				// tag that is not defined in the project's tag list.
				if (g.tag == tag && g.activeInHierarchy && !g.IsPrefab) return g;
			}
			return null;
		}

		public static GameObject Find (string name) {
			foreach (GameObject g in Engine.objects) {
				if (g.name == name && g.activeInHierarchy && !g.IsPrefab) return g;
			}
			return null;
		}
	}

	public class Component : Object {
		internal GameObject owner;
		internal bool awoken, started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T> () { return owner.GetComponent<T>(); }
		public T[] GetComponents<T> () { return owner.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T> () { return owner.GetComponentsInChildren<T>(); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Behaviour : Component {
		bool _enabled = true;

		public bool enabled {
			get { return _enabled; }
			set {
				if (_enabled == value) return;
				_enabled = value;
				if (awoken && owner.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {

		public Coroutine StartCoroutine (IEnumerator routine) {
			if (!gameObject.activeInHierarchy) {
				Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Engine.StartRoutine(this, routine);
			// Unity returns a Coroutine that can be yielded on or passed to StopCoroutine; this
			// stub returns null whether or not the routine started.
			return null;
		}

		public void StopAllCoroutines () { Engine.routines.RemoveAll(r => r.owner == this); }

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.time + time });
		}

		public void CancelInvoke (string methodName) {
			Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}
	}

	public class Transform : Component {
		Transform _parent;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Like Unity's parent setter, the world position and rotation stay.
		public Transform parent {
			get { return _parent; }
			// Unity's parent setter also keeps the world scale; here localScale is left as it was.
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				Reparent(value);
				position = p;
				rotation = r;
			}
		}

		internal void Reparent (Transform value) {
			if (_parent != null) _parent.children.Remove(this);
			_parent = value;
			if (value != null) value.children.Add(this);
		}

		public Vector3 position {
			// Unlike Unity, a parent's scale is ignored: the world position is only the parent's
			// position plus its rotation applied to localPosition, so children of a scaled parent
			// land elsewhere than in Unity.
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children[index]; }
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }

		public void LookAt (Transform target) {
			Vector3 dir = target.position - position;
			if (dir.magnitude > 1e-5f) rotation = Quaternion.LookRotation(dir);
		}
	}

	public class Coroutine {
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}
