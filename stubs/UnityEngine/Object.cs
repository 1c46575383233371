// Stand-in for the Unity engine (UnityEngine): the base of engine objects. A destroyed object tests false and equals null.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o) {
			return !(o is null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b) {
			bool x = a, y = b;
			return x && y ? ReferenceEquals(a, b) : x == y;
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object o) {
			return base.Equals(o);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		// Destruction is immediate: the object tests false at once.
		public static void Destroy(Object o) {
			// Unity only marks the object here and destroys it after the current frame's updates;
			// this stub kills it at once.
			if (!o) return;
			// A Transform is skipped silently here, while Unity logs an error and keeps it.
			if (o is GameObject g) Engine.Kill(g);
			else if (o is Component c) { if (!(c is Transform)) Engine.Kill(c); }
			else o.destroyed = true;
		}

		public static void DestroyImmediate(Object o) {
			Destroy(o);
		}

		public static void DontDestroyOnLoad(Object o) {
			// For a child object, this stub marks its root as kept, while Unity only warns that
			// DontDestroyOnLoad works on root objects and their components.
			Transform t = (o as GameObject)?.transform ?? (o as Component)?.transform;
			while (!(t.parentT is null)) t = t.parentT;
			t.gameObject.keep = true;
		}

		public static Object Instantiate(Object original) {
			return Clone(original, null);
		}

		public static T Instantiate<T>(T original) where T : Object {
			return (T)Clone(original, null);
		}

		// Live, active scene objects (or their components) of type T.
		public static T[] FindObjectsOfType<T>() where T : Object {
			List<T> r = new List<T>();
			foreach (GameObject g in Engine.objects) {
				if (g.destroyed || !g.activeInHierarchy) continue;
				if (g is T t) r.Add(t);
				foreach (Component c in g.components) if (c is T x && !c.destroyed) r.Add(x);
			}
			return r.ToArray();
		}

		// Copies a hierarchy as Unity does: new components get the serialized fields, references into the copied
		// hierarchy point at the copies. The copy is live (Awake/OnEnable now, Start on the next frame).
		internal static Object Clone(Object original, Transform parent) {
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src is null) return (Object)original.MemberwiseClone();
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(src, map);
			copy.name = src.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Key is Component c && !(c is Transform))
					foreach (var f in Engine.Serialized(c.GetType())) f.SetValue(p.Value, Dup(f.GetValue(c), map, 0));
			if (!(parent is null)) copy.transform.SetParent(parent);
			Engine.Spawn(copy);
			return original is GameObject ? copy : map[original];
		}

		static GameObject Copy(GameObject s, Dictionary<Object, Object> map) {
			GameObject g = new GameObject(s.name, false);
			g.active = s.active;
			map[s] = g;
			Transform st = s.transform, t = g.transform;
			map[st] = t;
			t.localPosition = st.localPosition;
			t.localRotation = st.localRotation;
			t.localScale = st.localScale;
			foreach (Component c in s.components) {
				if (c is Transform) continue;
				Component n = g.AddComponent(c.GetType());
				if (c is Behaviour b) ((Behaviour)n).on = b.on;
				map[c] = n;
			}
			foreach (Transform ch in st.children) Copy(ch.gameObject, map).transform.SetParent(t);
			return g;
		}

		static object Dup(object v, Dictionary<Object, Object> map, int depth) {
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array a) {
				Array r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(Dup(a.GetValue(i), map, depth), i);
				return r;
			}
			if (v is System.Collections.IList l) {
				var r = (System.Collections.IList)Activator.CreateInstance(v.GetType());
				foreach (object x in l) r.Add(Dup(x, map, depth));
				return r;
			}
			if (v == null || depth > 8 || !Engine.IsData(v.GetType())) return v;
			object d = v.GetType().IsValueType ? v : Activator.CreateInstance(v.GetType(), true);
			foreach (var f in Engine.Serialized(v.GetType())) f.SetValue(d, Dup(f.GetValue(v), map, depth + 1));
			return d;
		}
	}
}
