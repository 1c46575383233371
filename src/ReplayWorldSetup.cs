using System.Collections.Generic;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;

/// <summary>
/// A past battle played again: the result's attacker against the defender's base.
/// </summary>
public class ReplayWorldSetup : WorldSetup {
	public ReplayWorldSetup(BattleResultTO result, WorldPlayerInfo defender)
		: base(new WorldPlayerInfo(result.attackerName, null, result.attackerTroops, new Dictionary<ResourceType, int>()), defender) {}

	public override WorldType GetWorldType() {
		return WorldType.Replay;
	}

	public override string GetLoadingString() {
		return Lang.Tran("loading-replay", new Dictionary<string, string> { { "Name", Attacker.Name } }, "Replaying the attack by [Name]...");
	}
}
