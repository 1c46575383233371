// Stand-in for the Unity engine (UnityEngine): a part attached to a GameObject.

namespace UnityEngine {
	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject {
			get { return go; }
		}

		public Transform transform {
			get { return go.transform; }
		}

		public override string name {
			get { return go.name; }
			set { go.name = value; }
		}

		public T GetComponent<T>() {
			return go.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
			return go.GetComponentsInChildren<T>(includeInactive);
		}
	}
}
