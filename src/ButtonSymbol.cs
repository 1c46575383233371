using System;
using UnityEngine;

/// <summary>
/// A button. A tap (Click) runs its OnClick handlers while it is enabled.
/// </summary>
public class ButtonSymbol : MonoBehaviour {
	public UISprite sprite;

	public event Action<ButtonSymbol> OnClick;

	public bool Enabled { get; set; } = true;

	// The sprite shown while the button is not pressed.
	public string InternalNormalSprite {
		set { sprite.spriteName = value; }
	}

	public void Click() {
		if (Enabled && OnClick != null) {
			OnClick(this);
		}
	}
}
