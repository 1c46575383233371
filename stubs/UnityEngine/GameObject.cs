// Stand-in for the Unity engine (UnityEngine): a scene object holding a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, live, keep;

		public GameObject(string name) : this(name, true) { }

		// live: a scene object; otherwise an asset (a prefab) that gets no messages until instantiated.
		internal GameObject(string name, bool live) {
			this.name = name;
			components.Add(new Transform { go = this });
			if (live) Engine.Spawn(this);
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parentT is null || transform.parentT.go.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.Activation(this, !was);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			// A type that is not a Component throws InvalidCastException here; Unity logs an error
			// and returns null.
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (live && c is MonoBehaviour b) {
				Engine.behaviours.Add(b);
				if (activeInHierarchy) Engine.Wake(b);
			}
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) if (c is T t) return t;
			return default(T);
		}

		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
			List<T> r = new List<T>();
			Collect(this, r, includeInactive);
			return r.ToArray();
		}

		static void Collect<T>(GameObject g, List<T> r, bool inactive) {
			if (!inactive && !g.activeInHierarchy) return;
			foreach (Component c in g.components) if (c is T t) r.Add(t);
			foreach (Transform ch in g.transform.children) Collect(ch.go, r, inactive);
		}
	}
}
