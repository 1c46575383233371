using System;
using UnityEngine;

/// <summary>
/// A button with a text; OnClick fires when it is pressed.
/// </summary>
public class ButtonSymbol : MonoBehaviour {
	public UILabel label;

	public event Action<ButtonSymbol> OnClick;

	public void SetText(string text) {
		label.text = text;
	}

	// Drops the click handlers and sets this one.
	public void ResetOnClick(Action<ButtonSymbol> onClick) {
		OnClick = onClick;
	}

	// A tap on the button, as the UI's input sends it.
	public void Press() {
		if (OnClick != null) {
			OnClick(this);
		}
	}
}
