// Stand-in for NGUI's UIGrid: a container its items are parented to.
using UnityEngine;

public class UIGrid : MonoBehaviour {
	public void AddChild(Transform trans) {
		trans.parent = transform;
	}
}
