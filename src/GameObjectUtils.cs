using UnityEngine;

/// <summary>
/// GameObject helpers.
/// </summary>
public static class GameObjectUtils {
	public static void SetActiveIfExists(Component component, bool active) {
		if (component) {
			component.gameObject.SetActive(active);
		}
	}
}
