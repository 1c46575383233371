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
}
