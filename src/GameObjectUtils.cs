/*
 * The toggles go through Unity's bool test, so null or destroyed references are skipped.
 */
using UnityEngine;

/// <summary>
/// Helpers for objects that a prefab may leave out.
/// </summary>
public static class GameObjectUtils {
	public static void SetActiveIfExists(GameObject go, bool active) {
		if (go) {
			go.SetActive(active);
		}
	}

	public static void SetActiveIfExists(Component component, bool active) {
		if (component) {
			component.gameObject.SetActive(active);
		}
	}

	public static void DestroyChildren(Component parent, bool immediate) {
		// Counts down so that immediate destruction, which detaches a child at once, never shifts
		// the indices still to visit.
		for (int i = parent.transform.childCount - 1; i >= 0; i--) {
			GameObject child = parent.transform.GetChild(i).gameObject;
			if (immediate) {
				Object.DestroyImmediate(child);
			} else {
				Object.Destroy(child);
			}
		}
	}
}
