using System;
using System.Collections.Generic;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;

/// <summary>
/// The player's troops.
/// </summary>
public class PlayerTroops {
	public List<TroopLevelTO> Troops { get; private set; }
	public event Action<int, TroopLevelTO> UpgradeStarted;
	public event Action<int, TroopLevelTO> UpgradeFinished;
	public event Action<int, TroopLevelTO> OnTechniqueLevelUpgraded;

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

	// Troops not in the workshop whose XP has reached a next level that is a workshop stage.
	public List<TroopLevelTO> FindStageUpgradeableTroops() {
		return Troops.FindAll(t => {
			TroopTemplate next = TroopUtils.GetNextLevel(TroopUtils.GetTemplate(t));
			return next != null && next.troopStage != null && t.xp >= next.xpRequired && t.upgradeStageStartTime == 0;
		});
	}

	// Raises the troop to its next level, out of the workshop.
	public void FinishUpgrade(string troopId) {
		TroopLevelTO troop = GetTroopLevelByTroopId(troopId);
		troop.troopId = TroopUtils.GetNextLevel(TroopUtils.GetTemplate(troop)).id;
		troop.upgradeStageStartTime = 0;
		if (UpgradeFinished != null) {
			UpgradeFinished(Troops.IndexOf(troop), troop);
		}
	}

	// The templates of the troops that are not locked.
	public List<TroopTemplate> GetTroopsAvailable() {
		return Troops.FindAll(t => !TroopUtils.IsLocked(t)).ConvertAll(TroopUtils.GetTemplate);
	}
}
