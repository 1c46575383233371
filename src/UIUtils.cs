using UnityEngine;

/// <summary>
/// NGUI helpers.
/// </summary>
public static class UIUtils {
	// Settles every active widget under root; the engine stand-in's widgets have no anchors, so
	// each is laid out as its anchors would leave it.
	public static void UpdateAllAnchors(GameObject root) {
		foreach (UIWidget widget in root.GetComponentsInChildren<UIWidget>()) {
			widget.Update();
		}
	}
}
