// Stand-in for the Unity engine (UnityEngine): the host's side of the player loop, not a Unity API. The host registers
// scene builders, loads a scene through Application, and calls Frame() once per frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<string, AsyncOperation>> loads = new List<KeyValuePair<string, AsyncOperation>>();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
		internal static int frame;
		static bool booted;

		// How many coroutines are running.
		public static int Coroutines {
			get { return coroutines.FindAll(c => !c.stopped).Count; }
		}

		public static void RegisterScene(string name, Action build) {
			scenes[name] = build;
		}

		// One frame: time step, pending scene loads, Start, Update, coroutines, LateUpdate, OnGUI.
		public static void Frame() {
			frame++;
			// While a download is in flight a frame lasts as long as a device's would.
			if (WWW.pending > 0) System.Threading.Thread.Sleep(16);
			while (loads.Count > 0) {
				KeyValuePair<string, AsyncOperation> l = loads[0];
				loads.RemoveAt(0);
				Load(l.Key);
				l.Value.isDone = true;
			}
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (b.started || !b.awake || !Active(b)) continue;
				b.started = true;
				if (Send(b, "Start") is IEnumerator r) b.StartCoroutine(r);
			}
			Broadcast("Update");
			foreach (Coroutine c in coroutines.ToArray()) if (!c.stopped && c.Ready) c.Step();
			coroutines.RemoveAll(c => c.stopped);
			Broadcast("LateUpdate");
			Broadcast("OnGUI");
			Input.EndFrame();
		}

		// Clears the world, scenes, time, prefs, input and loaded resources.
		public static void Reset() {
			foreach (GameObject g in objects) {
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			scenes.Clear();
			loads.Clear();
			frame = 0;
			booted = false;
			PlayerPrefs.Reset();
			Input.Reset();
			Resources.Reset();
			Application.HasQuit = false;
		}

		internal static AsyncOperation RequestLoad(string name) {
			AsyncOperation op = new AsyncOperation();
			loads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
			return op;
		}

		// Destroys every root not kept by DontDestroyOnLoad, then builds the scene (an unregistered one is empty).
		static void Load(string name) {
			if (!booted) {
				booted = true;
				foreach (Type t in typeof(Engine).Assembly.GetTypes())
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute), false)) m.Invoke(null, null);
			}
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.parentT is null && !g.keep) Object.Destroy(g);
			if (scenes.TryGetValue(name, out Action build)) build();
		}

		static bool Active(MonoBehaviour b) {
			return !b.destroyed && b.on && b.go.activeInHierarchy;
		}

		static void Broadcast(string message) {
			foreach (MonoBehaviour b in behaviours.ToArray()) if (b.started && Active(b)) Send(b, message);
		}

		// Calls the most derived parameterless method of that name; an exception is logged, as Unity does.
		internal static object Send(MonoBehaviour b, string message) {
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(b.GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo m)) {
				for (Type t = key.Key; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			if (m == null) return null;
			try {
				return m.Invoke(b, null);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		// Awake once, then OnEnable if enabled; Start follows in the next frame's Start phase.
		internal static void Wake(MonoBehaviour b) {
			if (!b.awake) {
				b.awake = true;
				Send(b, "Awake");
			}
			if (b.on && !b.destroyed && b.go.activeInHierarchy) Send(b, "OnEnable");
		}

		// Makes an object tree a live scene object and wakes what is active in it.
		internal static void Spawn(GameObject g) {
			Live(g);
			if (g.activeInHierarchy) Activation(g, true);
		}

		static void Live(GameObject g) {
			g.live = true;
			objects.Add(g);
			foreach (Component c in g.components) if (c is MonoBehaviour b) behaviours.Add(b);
			foreach (Transform t in g.transform.children) Live(t.go);
		}

		// The object became active (on) or inactive in the hierarchy: wake, or disable and stop coroutines.
		internal static void Activation(GameObject g, bool on) {
			if (!g.live || g.destroyed) return;
			foreach (Component c in g.components.ToArray()) {
				if (!(c is MonoBehaviour b) || b.destroyed) continue;
				if (g.activeInHierarchy != on) return;
				if (on) Wake(b);
				else {
					if (b.awake && b.on) Send(b, "OnDisable");
					Stop(b);
				}
			}
			foreach (Transform t in g.transform.children.ToArray()) if (t.go.active) Activation(t.go, on);
		}

		internal static void Stop(MonoBehaviour b) {
			foreach (Coroutine c in coroutines) if (ReferenceEquals(c.owner, b)) c.stopped = true;
		}

		internal static void Kill(GameObject g) {
			List<GameObject> tree = new List<GameObject>();
			Tree(g, tree);
			List<bool> was = tree.ConvertAll(x => x.activeInHierarchy);
			foreach (GameObject x in tree) {
				x.destroyed = true;
				foreach (Component c in x.components) c.destroyed = true;
			}
			for (int i = 0; i < tree.Count; i++) {
				foreach (Component c in tree[i].components) if (c is MonoBehaviour b) End(b, was[i]);
				objects.Remove(tree[i]);
			}
			g.transform.SetParent(null);
		}

		internal static void Kill(Component c) {
			bool was = c.go.activeInHierarchy;
			c.destroyed = true;
			if (c is MonoBehaviour b) End(b, was);
			c.go.components.Remove(c);
		}

		static void End(MonoBehaviour b, bool active) {
			if (b.go.live && b.awake) {
				if (active && b.on) Send(b, "OnDisable");
				Send(b, "OnDestroy");
			}
			Stop(b);
			behaviours.Remove(b);
		}

		static void Tree(GameObject g, List<GameObject> r) {
			r.Add(g);
			foreach (Transform t in g.transform.children) Tree(t.go, r);
		}

		// Serialized fields as Unity sees them: public or [SerializeField], not static, readonly or [NonSerialized],
		// of a type Unity serializes.
		internal static FieldInfo[] Serialized(Type type) {
			if (fields.TryGetValue(type, out FieldInfo[] r)) return r;
			List<FieldInfo> l = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && Serializable(f.FieldType)) l.Add(f);
			return fields[type] = l.ToArray();
		}

		static bool Serializable(Type t) {
			t = Element(t) ?? t;
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsData(t) || t.IsValueType && t.Namespace == "UnityEngine";
		}

		// A [Serializable] class or struct of the game's own.
		internal static bool IsData(Type t) {
			return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsPrimitive && !t.IsEnum && !t.IsArray && !t.IsAbstract
				&& !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");
		}

		// The element type of an array or List<>, else null.
		internal static Type Element(Type t) {
			if (t.IsArray) return t.GetElementType();
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
		}
	}
}
