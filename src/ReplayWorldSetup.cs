using System;
using System.Collections.Generic;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;

/// <summary>
/// A past battle played again: the result's attacker against the defender's base.
/// </summary>
public class ReplayWorldSetup : WorldSetup {
	public ReplayWorldSetup(BattleResultTO result, WorldPlayerInfo defender)
		: base(new WorldPlayerInfo(result.attackerName, null, result.attackerTroops, new Dictionary<ResourceType, int>()), defender) {}

	// A replay of a recorded battle on the layout, the defender having the given troops.
	public ReplayWorldSetup(LayoutTO layout, BattleResultTO result, TroopLevelsTO defenderTroops)
		: this(result, new WorldPlayerInfo(result.defenderName, null, defenderTroops == null ? new string[0] : Array.ConvertAll(defenderTroops.troops, t => TroopUtils.GetTemplate(t).troopUpgradePath_id), new Dictionary<ResourceType, int>())) {
		Layout = layout;
		PreBattleTroopLevels = new List<TroopLevelTO>(result.attackerTroopLevels);
	}

	// A replay of the battle just fought, right after it.
	public bool ImmediateReplay { get; set; }
	// Where leaving the replay early goes instead of home.
	public Action CancelledReplayOverride { get; set; }

	// Gives another replay of this one the same way back.
	public void CopyTo(ReplayWorldSetup other) {
		other.ImmediateReplay = ImmediateReplay;
		other.CancelledReplayOverride = CancelledReplayOverride;
	}

	public override bool IsOriginalBattleOrReplay() {
		return ImmediateReplay;
	}

	public override WorldType GetWorldType() {
		return WorldType.Replay;
	}

	public override string GetLoadingString() {
		return Lang.Tran("loading-replay", new Dictionary<string, string> { { "Name", Attacker.Name } }, "Replaying the attack by [Name]...");
	}
}
