using System.Collections.Generic;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;

/// <summary>
/// The player's troops.
/// </summary>
public class PlayerTroops {
	public List<TroopLevelTO> Troops { get; private set; }

	public PlayerTroops(IEnumerable<TroopLevelTO> troops) {
		Troops = new List<TroopLevelTO>(troops);
	}

	public TroopLevelTO GetTroopLevelByTroopId(string troopId) {
		return Troops.Find(t => t.troopId == troopId);
	}

	// A copy of the troops' levels as they are now.
	public TroopLevelsTO PopulateToTroopTO() {
		return new TroopLevelsTO { troops = Troops.ConvertAll(t => new TroopLevelTO { troopId = t.troopId, xp = t.xp, upgradeStageStartTime = t.upgradeStageStartTime }).ToArray() };
	}

	public TroopLevelTO GetTroopLevelByUpgradePathId(string upgradePathId) {
		return Troops.Find(t => TroopUtils.GetTemplate(t).troopUpgradePath_id == upgradePathId);
	}
}
