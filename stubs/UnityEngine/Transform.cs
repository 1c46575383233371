// Stand-in for the Unity engine (UnityEngine): the parent/child hierarchy and placement of a GameObject.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		// World placement: the local positions up the hierarchy added up (rotation and scale are not applied).
		public Vector3 position {
			get { return parentT is null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT is null ? value : value - parentT.position; }
		}

		public Transform parent {
			get { return parentT; }
			set { SetParent(value); }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		// Moving under an inactive (or active) parent sends OnDisable (OnEnable) as the object's state changes.
		public void SetParent(Transform p) {
			if (ReferenceEquals(p, parentT)) return;
			bool was = go.activeInHierarchy;
			parentT?.children.Remove(this);
			parentT = p;
			p?.children.Add(this);
			if (was != go.activeInHierarchy) Engine.Activation(go, !was);
		}
	}
}
