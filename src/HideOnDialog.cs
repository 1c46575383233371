using UnityEngine;

/// <summary>
/// Fades the widgets of its object out while a dialog is open.
/// </summary>
public class HideOnDialog : MonoBehaviour {
	void Update() {
		float alpha = RootUI.Instance.HasDialog ? 0f : 1f;
		foreach (UIWidget widget in GetComponentsInChildren<UIWidget>()) {
			widget.alpha = alpha;
		}
	}
}
