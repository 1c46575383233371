using System.Collections.Generic;
using com.torvinex.wolf.config;

/// <summary>
/// A battle: the attacker raids the defender's base for a share of its resources.
/// </summary>
public class BattleWorldSetup : WorldSetup {
	// The share of each resource the defender holds that the battle's rewards give.
	const float LOOT_SHARE = 0.2f;

	public bool BattleIntro { get; set; }
	public List<BaseReward> Rewards { get; private set; }

	public BattleWorldSetup(WorldPlayerInfo attacker, WorldPlayerInfo defender) : base(attacker, defender) {
		BattleIntro = true;
		Rewards = new List<BaseReward>();
	}

	public override WorldType GetWorldType() {
		return WorldType.Battle;
	}

	public override string GetLoadingString() {
		return Lang.Tran("loading-battle", new Dictionary<string, string> { { "Name", Defender.Name } }, "Attacking [Name]...");
	}

	// One currency reward per resource of the defender's that gives a share; XP is never looted.
	public void PopulateRewardsForBattleZone() {
		Rewards.Clear();
		foreach (KeyValuePair<ResourceType, int> held in Defender.Resources) {
			int amount = (int) (held.Value * LOOT_SHARE);
			if (held.Key != ResourceType.PlayerXp && amount > 0) {
				Rewards.Add(new CurrencyReward { resource = new Resource { type = held.Key, amount = amount } });
			}
		}
	}
}
