using UnityEngine;

/// <summary>
/// A button with a text label.
/// </summary>
public class ButtonSymbol : MonoBehaviour {
	[SerializeField] UILabel label;

	public void SetText(string text) {
		label.text = text;
	}
}
