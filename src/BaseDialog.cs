using UnityEngine;

/// <summary>
/// A dialog on the UI root. Closing removes it from the root and destroys it.
/// </summary>
public class BaseDialog : MonoBehaviour {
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
