using UnityEngine;

/// <summary>
/// A UI button.
/// </summary>
public class ButtonSymbol : MonoBehaviour {
	// A disabled button stays shown but takes no taps.
	public void Disable() {
		enabled = false;
	}
}
