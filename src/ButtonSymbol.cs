using System;
using UnityEngine;

/// <summary>
/// A button with a text; a tap (Press) runs its OnClick handlers while it is enabled.
/// </summary>
public class ButtonSymbol : MonoBehaviour {
	public UILabel label;
	public UISprite sprite;

	public event Action<ButtonSymbol> OnClick;

	public bool Enabled { get; set; } = true;

	// The sprite shown while the button is not pressed.
	public string InternalNormalSprite {
		set { sprite.spriteName = value; }
	}

	public void SetText(string text) {
		label.text = text;
	}

	// Drops the click handlers and sets this one.
	public void ResetOnClick(Action<ButtonSymbol> onClick) {
		OnClick = onClick;
	}

	// A disabled button stays shown but takes no taps.
	public void Disable() {
		Enabled = false;
	}

	// A tap on the button, as the UI's input sends it.
	public void Press() {
		if (Enabled && OnClick != null) {
			OnClick(this);
		}
	}
}
