using UnityEngine;

public static class GameObjectUtils {
	public static void SetActiveIfExists(GameObject go, bool active) {
		if (go) {
			go.SetActive(active);
		}
	}
}
