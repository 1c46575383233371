// Stand-in for NGUI's NGUITools: helpers for activating, adding and completing objects.
using UnityEngine;

public static class NGUITools {
	public static void SetActive(GameObject go, bool state) {
		if (go) go.SetActive(state);
	}

	// A copy of the prefab made under the parent, placed at its origin.
	public static GameObject AddChild(GameObject parent, GameObject prefab) {
		GameObject go = (GameObject)Object.Clone(prefab, parent.transform);
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}

	public static T AddMissingComponent<T>(this GameObject go) where T : Component {
		T c = go.GetComponent<T>();
		return c ? c : go.AddComponent<T>();
	}
}
