using UnityEngine;

/// <summary>
/// A 3D scene shown behind dialogs; one live view of each kind.
/// </summary>
public class DialogBackgroundSceneView<T> : MonoBehaviour where T : DialogBackgroundSceneView<T> {
	public static T Instance { get; private set; }

	// Makes the view from the prefab unless one is live, then shows or hides it.
	public static void Ensure(GameObject prefab, bool show) {
		if (!Instance) {
			Instance = Instantiate(prefab).GetComponent<T>();
		}
		Instance.gameObject.SetActive(show);
	}
}
