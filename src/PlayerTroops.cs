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

	public TroopLevelTO GetTroopLevelByUpgradePathId(string upgradePathId) {
		return Troops.Find(t => TroopUtils.GetTemplate(t).troopUpgradePath_id == upgradePathId);
	}

	// The templates of the troops that are not locked.
	public List<TroopTemplate> GetTroopsAvailable() {
		return Troops.FindAll(t => !TroopUtils.IsLocked(t)).ConvertAll(TroopUtils.GetTemplate);
	}
}
