using System;
using UnityEngine;

/// <summary>
/// A button with a label over a sprite. A disabled button ignores taps; its state only sets the
/// sprite it shows.
/// </summary>
public class ButtonSymbol : MonoBehaviour {
	public enum ButtonState { Enabled, Disabled }

	[SerializeField] UILabel label;
	[SerializeField] UISprite background;
	[SerializeField] Collider hitCollider;
	[SerializeField] string normalSprite = "button";
	[SerializeField] string disabledSprite = "button-disabled";
	bool interactive = true;

	public event Action<ButtonSymbol> OnClick;

	public ButtonState State { get; private set; }

	// Whether the button takes taps.
	public bool Enabled {
		get { return interactive; }
		set {
			if (value) {
				Enable();
			} else {
				Disable();
			}
		}
	}

	public Collider InternalCollider {
		get { return hitCollider; }
	}

	public string InternalNormalSprite {
		set {
			normalSprite = value;
			SetState(State);
		}
	}

	public void SetText(string text) {
		label.text = text;
	}

	public void Enable() {
		interactive = true;
		SetState(ButtonState.Enabled);
	}

	public void Disable() {
		interactive = false;
		SetState(ButtonState.Disabled);
	}

	public void SetState(ButtonState state) {
		State = state;
		background.spriteName = state == ButtonState.Enabled ? normalSprite : disabledSprite;
	}

	// Drops every handler but this one.
	public void ResetOnClick(Action<ButtonSymbol> onClick) {
		OnClick = onClick;
	}

	// The tap on the button's collider.
	public void Press() {
		if (interactive && OnClick != null) {
			OnClick(this);
		}
	}
}
