using System;
using UnityEngine;

/// <summary>
/// Hands a tap on its object (NGUI's OnClick message) to OnClickAction.
/// </summary>
public class ButtonSymbolMessage : MonoBehaviour {
	public Action OnClickAction;

	public void OnClick() {
		if (OnClickAction != null) {
			OnClickAction();
		}
	}
}
