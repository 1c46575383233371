using System;
using UnityEngine;

/// <summary>
/// A dialog on the UI root. Closing removes it from the root and destroys it.
/// </summary>
public class BaseDialog : MonoBehaviour {
	public event Action<BaseDialog> Closed;

	public virtual void Close() {
		if (RootUI.Exists) {
			RootUI.Instance.Remove(this);
		}
		Destroy(gameObject);
		if (Closed != null) {
			Closed(this);
		}
	}

	// The open dialog is the app's screen for crash reports.
	protected virtual void Start() {
		AppCrashDetection.MarkAppScreen(GetType().Name);
	}

	// The back key acts on the topmost dialog as a tap on its background.
	protected virtual void Update() {
		var dialogs = RootUI.Instance.Dialogs;
		if (Input.GetKeyUp(KeyCode.Escape) && dialogs.Count > 0 && dialogs[dialogs.Count - 1] == this) {
			CloseFromBackground();
		}
	}

	public virtual void CloseFromBackground() {
		Close();
	}

	protected static T Open<T>() where T : BaseDialog {
		return RootUI.AddDialogPrefab<T>((GameObject) Resources.Load(typeof(T).Name));
	}
}
