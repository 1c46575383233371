using System.Collections.Generic;
using com.torvinex.wolf.config;
using UnityEngine;

/// <summary>
/// The results screen's outcome and what the battle gave.
/// </summary>
public class BattleResultRewards : MonoBehaviour {
	[SerializeField] private UILabel outcome;
	[SerializeField] private UILabel rewards;

	// Victory with the battle's rewards, or defeat with none.
	public void SetUpWon(BattleDirector director) {
		bool won = director != null && director.DidUserOrAllyWin();
		outcome.text = won ? Lang.Tran("battle-won", "Victory!") : Lang.Tran("battle-lost", "Defeat");
		BattleWorldSetup battle = director == null ? null : director.Setup as BattleWorldSetup;
		List<string> items = new List<string>();
		if (won && battle != null) {
			foreach (BaseReward reward in battle.Rewards) {
				CurrencyReward currency = reward as CurrencyReward;
				items.Add(currency != null ? currency.resource.amount + " " + currency.resource.type : reward.message);
			}
		}
		rewards.text = string.Join(", ", items);
	}
}
