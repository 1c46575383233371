using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// XP flying up from a building to the HUD's XP bar: its amount shows for the flight, then the bars
/// fill to the player's XP and it is gone.
/// </summary>
public class XpEarnedOverlay : MonoBehaviour {
	const float FlightSeconds = 1f;

	public UILabel amountLabel;
	public Action OnFinished;

	// The path from the building to the target is the renderer's; here only its time passes.
	public void Init(int amount, EntityBuilding building, GameObject target, List<UISprite> xpSprites) {
		amountLabel.text = "+" + amount;
		StartCoroutine(Fly(xpSprites));
	}

	IEnumerator Fly(List<UISprite> xpSprites) {
		yield return new WaitForSeconds(FlightSeconds);
		if (xpSprites != null) {
			foreach (UISprite sprite in xpSprites) {
				sprite.fillAmount = Session.Instance.Profile.Info.GetXpAsProportionOfNextLevel();
			}
		}
		if (OnFinished != null) {
			OnFinished();
		}
		Destroy(gameObject);
	}
}
