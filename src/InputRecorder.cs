using System;
using com.torvinex.wolf.model;

/// <summary>
/// Records a battle as it starts (who fights, with which troop levels, when) so that it can be
/// replayed.
/// </summary>
public class InputRecorder {
	readonly TileWorld world;
	readonly long startTime = DateUtils.DateTimeToUnixTimeStamp(ServerTime.Instance.GetCurrentTime());
	readonly TroopLevelTO[] startingLevels;

	public InputRecorder(TileWorld world) {
		this.world = world;
		startingLevels = world.Setup.PreBattleTroopLevels == null ? new TroopLevelTO[0] : world.Setup.PreBattleTroopLevels.ToArray();
	}

	public void PopulateToTO(BattleResultTO result) {
		result.time = startTime;
		result.attackerName = world.Setup.Attacker.Name;
		result.attackerTroops = world.Setup.Attacker.Troops;
		result.defenderName = world.Setup.Defender.Name;
		result.attackerTroopLevels = startingLevels;
	}
}
