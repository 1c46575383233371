using System.Collections;
using com.torvinex.wolf.config;
using UnityEngine;

/// <summary>
/// A notification on the HUD; it appears when its stacker shows it.
/// </summary>
public class Toast : MonoBehaviour {
	public UILabel label;

	public bool HasAppeared { get; private set; }

	public void SetNotification(DefaultNotification notification) {
		label.text = Lang.Tran(notification.message, notification.message);
	}

	internal void AppearAfter(float delay) {
		HasAppeared = delay <= 0;
		if (!HasAppeared) {
			StartCoroutine(Appear(delay));
		}
	}

	IEnumerator Appear(float delay) {
		yield return new WaitForSeconds(delay);
		HasAppeared = true;
	}
}
