using System;
using System.Collections.Generic;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;
using UnityEngine;
using Logger = com.torvinex.logging.Logger;

/// <summary>
/// Counts a troop's XP up from its pre-battle XP by what it earned, over game time, toward its
/// next level, and tells when it is done.
/// </summary>
public class PostBattleTroopXPGain : MonoBehaviour {
	const float COUNT_SECONDS = 1.5f;

	[SerializeField] private UILabel xpLabel;
	[SerializeField] private UILabel levelLabel;
	[SerializeField] private UISlider xpBar;

	public event Action<PostBattleTroopXPGain> OnFinishedUpdate;

	// The model shown with the count; it shows the next level once the XP reaches it.
	public Troop3DContainer Troop3DContainer { get; set; }

	TroopTemplate next;
	int startXP, earned;
	float counted;
	bool counting, countUp, fastForward;

	// Without countUp the whole gain shows as soon as the update starts.
	public void Setup(TroopLevelTO troopLevel, int xpEarned, bool countUp) {
		Logger.InfoCh("xp", troopLevel.troopId, troopLevel.xp, "+", xpEarned);
		next = TroopUtils.GetNextLevel(TroopUtils.GetTemplate(troopLevel));
		startXP = troopLevel.xp;
		earned = xpEarned;
		this.countUp = countUp;
		counted = 0;
		Show();
	}

	public void StartUpdate() {
		counting = true;
		if (!countUp) {
			DoFinish();
		}
	}

	public void SetFastForward(bool fastForward) {
		this.fastForward = fastForward;
	}

	// Shows the whole gain and reports the troop done; nothing while no count runs.
	public void DoFinish() {
		if (!counting) {
			return;
		}
		counting = false;
		counted = earned;
		Show();
		if (OnFinishedUpdate != null) {
			OnFinishedUpdate(this);
		}
	}

	void Update() {
		if (counting) {
			counted += earned * Time.deltaTime / COUNT_SECONDS * (fastForward ? GameFeatures.Instance.PostBattle_FastForwardAnimationSpeed : 1f);
			if (counted >= earned) {
				DoFinish();
			} else {
				Show();
			}
		}
	}

	void Show() {
		int xp = startXP + (int) counted;
		bool levelUp = next != null && next.troopStage == null && xp >= next.xpRequired;
		xpLabel.text = "+" + (int) counted + " XP";
		xpBar.value = next == null ? 1f : Math.Min(1f, (float) xp / next.xpRequired);
		levelLabel.text = levelUp ? Lang.Tran("troop-level-up", new Dictionary<string, string> { { "Level", next.level.ToString() } }, "Level [Level]!") : "";
		if (levelUp && Troop3DContainer) {
			Troop3DContainer.Setup(next);
		}
	}
}
