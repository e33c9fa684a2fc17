// Stand-in for the Unity player loop (Unity can't be had here): the host-side entry points that run
// frames, hold keys and reset the engine, and the frame itself: Start, Update, Invoke, coroutines,
// body and agent motion, then destroys and a requested scene load at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		const double Epsilon = 1e-4;
		/// <summary>
		/// Every frame lasts exactly this much unscaled time, 1/30 s by default, unlike Unity,
		/// where deltaTime follows the real time each frame took.
		/// </summary>
		public static float FrameTime = 1f / 30f;
		/// <summary>Set by Application.Quit: the host's run ends.</summary>
		public static bool QuitRequested;
		/// <summary>Exceptions thrown by scripts, logged and passed over as Unity does.</summary>
		public static readonly List<string> Errors = new List<string>();

		internal class Invocation { public MonoBehaviour owner; public string method; public double due; public float rate; }
		internal static double now;
		internal static long frame;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<KeyValuePair<Object, double>> delayedDestroys = new List<KeyValuePair<Object, double>>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static string pendingScene;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Vector3 acceleration;

		public static void SetKey(KeyCode key, bool held) { if (held) keys.Add(key); else keys.Remove(key); }
		public static void SetAcceleration(Vector3 value) { acceleration = value; }

		/// <summary>Runs frames for that many seconds of frame time (scaled time may pass slower).</summary>
		public static void Run(float seconds) {
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !QuitRequested; i++) Step();
		}

		/// <summary>Clears every object, timer and key, and sets time back to 0 and scale 1.</summary>
		public static void Reset() {
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear(); behaviours.Clear(); invokes.Clear(); coroutines.Clear();
			destroyQueue.Clear(); delayedDestroys.Clear(); loads.Clear(); keys.Clear(); Errors.Clear();
			pendingScene = null; acceleration = Vector3.zero; now = 0; frame = 0; QuitRequested = false;
			Time.timeScale = 1; Time.deltaTime = 0; Cursor.visible = true;
			SceneManagement.SceneManager.Reset();
		}

		public static void Step() {
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour b in behaviours.ToList())
				if (Live(b) && b.awoken && !b.started && b.enabledField) { b.started = true; Call(b, "Start", null); }
			// FixedUpdate runs exactly once per frame here, after Start and before Update, with
			// the frame's time step. Unity instead runs it on its own fixed timestep, so zero or
			// several times in a frame.
			foreach (MonoBehaviour b in behaviours.ToList()) if (Live(b) && b.started && b.enabledField) Call(b, "FixedUpdate", null);
			foreach (MonoBehaviour b in behaviours.ToList()) if (Live(b) && b.started && b.enabledField) Call(b, "Update", null);
			foreach (Invocation inv in invokes.ToList()) {
				if (inv.owner.destroyed || !invokes.Contains(inv) || now < inv.due - Epsilon) continue;
				if (inv.rate > 0) inv.due += inv.rate; else invokes.Remove(inv);
				if (!Call(inv.owner, inv.method, null))
					Debug.Log("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
			}
			foreach (Coroutine c in coroutines.ToList()) if (!c.done && Ready(c)) Advance(c);
			coroutines.RemoveAll(c => c.done);
			foreach (GameObject go in objects.ToList()) {
				if (go.destroyed || !go.activeInHierarchy) continue;
				// Non-kinematic bodies only move by their velocity. No gravity, drag or collisions
				// are applied, unlike Unity's physics.
				foreach (Rigidbody rb in go.GetComponents<Rigidbody>()) if (!rb.isKinematic) go.transform.position += rb.velocity * Time.deltaTime;
				// Enabled agents step straight toward their destination at their speed, with no
				// path around obstacles and no acceleration, unlike Unity's NavMeshAgent.
				foreach (NavMeshAgent agent in go.GetComponents<NavMeshAgent>()) if (agent.enabled) agent.Walk(Time.deltaTime);
			}
			foreach (AsyncOperation op in loads.ToList()) {
				// A load's progress rises by a fixed 0.05 each frame, so it finishes after about
				// 20 frames (about 0.67 s at 1/30 s a frame) whatever the scene. In Unity,
				// progress follows the actual loading.
				op.progress = Math.Min(1f, op.progress + 0.05f);
				if (op.progress >= 1f) { loads.Remove(op); pendingScene = op.scene; op.isDone = true; }
			}
			EndOfFrame();
		}

		static void EndOfFrame() {
			foreach (KeyValuePair<Object, double> d in delayedDestroys.ToList())
				if (now >= d.Value - Epsilon) { delayedDestroys.Remove(d); destroyQueue.Add(d.Key); }
			ProcessDestroys();
			if (pendingScene == null) return;
			string scene = pendingScene;
			pendingScene = null;
			foreach (GameObject go in objects.ToList()) if (go.transform.parent == null && !go.kept) destroyQueue.Add(go);
			ProcessDestroys();
			loads.Clear();
			SceneManagement.SceneManager.Loaded(scene);
		}

		static void ProcessDestroys() {
			while (destroyQueue.Count > 0) {
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
		}

		static void DestroyNow(Object o) {
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null) {
				List<GameObject> all = go.Subtree();
				foreach (MonoBehaviour b in LiveBehaviours(go)) if (b.enabledField) Call(b, "OnDisable", null);
				foreach (GameObject g in all) foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>()) if (b.awoken) Call(b, "OnDestroy", null);
				foreach (GameObject g in all) {
					g.destroyed = true;
					foreach (Component c in g.components) c.destroyed = true;
					objects.Remove(g);
				}
				go.transform.Detach();
			} else if (o is Component && !(o is Transform)) {
				MonoBehaviour b = o as MonoBehaviour;
				if (b != null && b.awoken) {
					if (b.enabledField && b.gameObject.activeInHierarchy) Call(b, "OnDisable", null);
					Call(b, "OnDestroy", null);
				}
				o.destroyed = true;
				((Component)o).gameObject.components.Remove((Component)o);
			} else if (!(o is Transform)) o.destroyed = true;
			behaviours.RemoveAll(b => b.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
			foreach (Coroutine c in coroutines) if (c.owner.destroyed) c.done = true;
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

		internal static List<MonoBehaviour> LiveBehaviours(GameObject go) {
			return go.Subtree().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.awoken).ToList();
		}

		internal static void Wake(MonoBehaviour b) {
			Call(b, "Awake", null);
			b.awoken = true;
			if (b.enabledField && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null);
		}

		internal static void Activate(GameObject go) {
			foreach (GameObject g in go.Subtree()) {
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToList()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && !b.awoken) Wake(b);
					else if (b != null && b.enabledField) Call(b, "OnEnable", null);
					c.OnActivated();
				}
			}
		}

		internal static void Deactivate(List<MonoBehaviour> live) {
			foreach (MonoBehaviour b in live) {
				if (b.enabledField) Call(b, "OnDisable", null);
				foreach (Coroutine c in coroutines) if (c.owner == (object)b) c.done = true;
			}
		}

		// ---- messages: found by name on the script, private included, with or without one argument
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static MethodInfo Method(MonoBehaviour b, string name, object value) {
			string key = b.GetType().FullName + "." + name + "/" + (value == null ? "" : value.GetType().FullName);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = b.GetType(); found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				MethodInfo[] all = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
				found = all.FirstOrDefault(m => value != null && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
					?? all.FirstOrDefault(m => m.GetParameters().Length == 0) ?? all.FirstOrDefault();
			}
			return methods[key] = found;
		}

		internal static object[] Args(MethodInfo m, object value) {
			if (m.GetParameters().Length == 0) return new object[0];
			Type p = m.GetParameters()[0].ParameterType;
			if (value != null && !p.IsInstanceOfType(value)) value = Convert.ChangeType(value, p);
			return new object[] { value ?? (p.IsValueType ? Activator.CreateInstance(p) : null) };
		}

		/// <summary>Calls the named method; one returning IEnumerator is started as a coroutine.</summary>
		internal static bool Call(MonoBehaviour b, string name, object value) {
			MethodInfo m = Method(b, name, value);
			if (m == null) return false;
			object result = Invoke(b, m, value);
			if (result is IEnumerator) StartRoutine(b, (IEnumerator)result, name);
			return true;
		}

		internal static object Invoke(MonoBehaviour b, MethodInfo m, object value) {
			try { return m.Invoke(b, Args(m, value)); }
			catch (TargetInvocationException e) { Report(b, m.Name, e.InnerException); return null; }
			catch (Exception e) { Report(b, m.Name, e); return null; }
		}

		static void Report(MonoBehaviour b, string method, Exception e) {
			string at = (e.StackTrace ?? "").Split('\n')[0].Trim();
			string line = e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + method + ") " + at;
			Errors.Add(line);
			Console.Error.WriteLine(line);
		}

		// ---- coroutines
		internal static Coroutine StartRoutine(MonoBehaviour b, IEnumerator routine, string name) {
			if (!b.gameObject.activeInHierarchy) {
				Debug.Log("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = b, routine = routine, methodName = name };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static bool Ready(Coroutine c) {
			if (frame < c.resumeFrame || now < c.resumeTime - Epsilon) return false;
			Coroutine inner = c.waitFor as Coroutine;
			AsyncOperation op = c.waitFor as AsyncOperation;
			return (inner == null || inner.done) && (op == null || op.isDone);
		}

		static void Advance(Coroutine c) {
			try {
				if (!c.routine.MoveNext()) { c.done = true; return; }
			} catch (Exception e) { Report(c.owner, c.methodName ?? "coroutine", e); c.done = true; return; }
			object y = c.routine.Current;
			c.resumeFrame = frame + 1;
			c.resumeTime = y is WaitForSeconds ? now + ((WaitForSeconds)y).seconds : 0;
			c.waitFor = y is IEnumerator ? StartRoutine(c.owner, (IEnumerator)y, null) : y;
		}

		// ---- Instantiate: a GameObject with its children and components, references inside remapped
		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation) {
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) {
				Object copy = (Object)memberwiseClone.Invoke(original, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(source, map);
			root.activeField = false;
			root.name = source.name + "(Clone)";
			if (position.HasValue) { root.transform.position = position.Value; root.transform.rotation = rotation.Value; }
			foreach (KeyValuePair<Object, Object> pair in map) if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			if (source.activeSelf) root.SetActive(true);
			return source == original ? root : map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(source.name);
			copy.activeField = source.activeField;
			copy.tag = source.tag;
			copy.layer = source.layer;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.CopyLocal(source.transform);
			foreach (Component c in source.components) {
				if (c is Transform || c.destroyed) continue;
				Component made = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, map).transform.AttachLocal(copy.transform);
			return copy;
		}

		/// <summary>The script's fields; of the engine's own components only the public values, as set in the inspector.</summary>
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (f.IsPublic || t.Assembly != typeof(Host).Assembly) f.SetValue(to, Remap(f.GetValue(from), map));
			if (from is Behaviour) ((Behaviour)to).enabledField = ((Behaviour)from).enabledField;
		}

		static object Remap(object value, Dictionary<Object, Object> map) {
			Object o = value as Object;
			if (o != null) return map.ContainsKey(o) ? map[o] : o;
			Array array = value as Array;
			if (array != null) {
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
