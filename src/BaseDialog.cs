using UnityEngine;
using Logger = com.torvinex.logging.Logger;

/// <summary>
/// A dialog on the UI root. Closing removes it from the root and destroys it.
/// </summary>
public class BaseDialog : MonoBehaviour {
	protected virtual void Start() {
		Logger.InfoCh("ui", "Showing", GetType().Name);
	}

	// A hook for dialogs with work to do each frame.
	protected virtual void Update() {}

	// A tap beside the dialog closes it, unless the dialog overrides this.
	public virtual void CloseFromBackground() {
		Close();
	}

	public virtual void Close() {
		if (RootUI.Exists) {
			RootUI.Instance.Remove(this);
		}
		Destroy(gameObject);
	}

	protected static T Open<T>() where T : BaseDialog {
		return RootUI.AddDialogPrefab<T>((GameObject) Resources.Load(typeof(T).Name));
	}
}
