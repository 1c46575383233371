using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The UI root: holds the open dialogs, topmost last, and the flag that lets touches through.
/// </summary>
public class RootUI : MonoBehaviour {
	static RootUI instance;

	readonly List<BaseDialog> dialogs = new List<BaseDialog>();

	public bool TouchControlsEnabled { get; set; }

	public static bool Exists {
		get { return instance; }
	}

	public static RootUI Instance {
		get {
			if (!instance) {
				instance = new GameObject("RootUI").AddComponent<RootUI>();
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public IList<BaseDialog> Dialogs {
		get {
			dialogs.RemoveAll(d => !d);
			return dialogs;
		}
	}

	public bool HasDialog {
		get { return Dialogs.Count > 0; }
	}

	public void CloseAllDialogs() {
		foreach (BaseDialog dialog in new List<BaseDialog>(Dialogs)) {
			dialog.Close();
		}
	}

	public static T AddDialogPrefab<T>(GameObject prefab) where T : Component {
		return AddDialogPrefab(prefab).GetComponent<T>();
	}

	public static GameObject AddDialogPrefab(GameObject prefab) {
		GameObject dialog = AddPrefab<Transform>(prefab).gameObject;
		Instance.dialogs.Add(dialog.GetComponent<BaseDialog>());
		return dialog;
	}

	// A copy of the prefab on the UI root, not counted as a dialog.
	public static T AddPrefab<T>(GameObject prefab) where T : Component {
		GameObject go = Instantiate(prefab);
		go.transform.SetParent(Instance.transform);
		return go.GetComponent<T>();
	}

	internal void Remove(BaseDialog dialog) {
		dialogs.Remove(dialog);
	}
}
