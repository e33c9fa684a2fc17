// Stand-in for UnityEngine.dll (Unity can't be had here): Object, GameObject, Component, Behaviour
// and MonoBehaviour, with the lifecycle the scripts rely on. The frame loop lives in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }

		static bool Dead(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (destroyed && o == null); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Only the name is returned, while Unity's ToString appends the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { if (!Dead(obj)) Host.destroyQueue.Add(obj); }
		public static void Destroy(Object obj, float t) { if (!Dead(obj)) Host.delayedDestroys.Add(new KeyValuePair<Object, double>(obj, Host.now + t)); }
		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return FindObjectOfType(typeof(T)) as T; }
		public static Object FindObjectOfType(Type type) {
			foreach (GameObject go in Host.objects.ToList())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public static Object Instantiate(Object original) { return Host.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation); }
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool activeField = true, kept;
		readonly Transform _transform;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) {
			this.name = name;
			_transform = new Transform();
			_transform.go = this;
			components.Add(_transform);
			Host.objects.Add(this);
		}
		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeField; } }
		public bool activeInHierarchy { get { return activeField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			if (value == activeField || destroyed) return;
			bool parentActive = transform.parent == null || transform.parent.gameObject.activeInHierarchy;
			if (!parentActive) { activeField = value; return; }
			if (value) { activeField = true; Host.Activate(this); }
			else { List<MonoBehaviour> live = Host.LiveBehaviours(this); activeField = false; Host.Deactivate(live); }
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		internal Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (activeInHierarchy && c is MonoBehaviour) Host.Wake((MonoBehaviour)c);
			if (activeInHierarchy) c.OnActivated();
			return c;
		}
		internal void Attach(Component c) {
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour) Host.behaviours.Add((MonoBehaviour)c);
		}

		public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() {
			List<T> found = new List<T>();
			foreach (GameObject g in Subtree()) if (g == this || g.activeInHierarchy) found.AddRange(g.GetComponents<T>());
			return found.ToArray();
		}
		public T GetComponentInParent<T>() {
			for (Transform t = transform; t != null; t = t.parent) {
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}
		internal List<GameObject> Subtree() {
			List<GameObject> all = new List<GameObject> { this };
			foreach (Transform child in transform.children) all.AddRange(child.gameObject.Subtree());
			return all;
		}

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool found = false;
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) found |= Host.Call(b, methodName, value);
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		/// <summary>
		/// A tag nobody uses just gives an empty array here, unlike Unity, which throws for a tag
		/// that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Host.objects.Where(g => !g.destroyed && g.activeInHierarchy && g.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		internal virtual void OnActivated() { }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component {
		internal bool enabledField = true;
		public bool enabled {
			get { return enabledField; }
			set {
				if (value == enabledField) return;
				enabledField = value;
				MonoBehaviour b = this as MonoBehaviour;
				if (b == null || !b.awoken || !go.activeInHierarchy) return;
				Host.Call(b, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, due = Host.now + time, rate = -1 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, due = Host.now + time, rate = repeatRate }); }
		public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartRoutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value) {
			MethodInfo m = Host.Method(this, methodName, value);
			IEnumerator routine = m == null ? null : Host.Invoke(this, m, value) as IEnumerator;
			if (routine == null) { Debug.Log("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return Host.StartRoutine(this, routine, methodName);
		}
		public void StopCoroutine(string methodName) { foreach (Coroutine c in Host.coroutines.Where(c => c.owner == (object)this && c.methodName == methodName)) c.done = true; }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
	}
}
