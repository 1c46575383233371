using System;
using System.Collections.Generic;
using System.Linq;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;

/// <summary>
/// Troop templates and levels from the game config.
/// </summary>
public static class TroopUtils {
	public static TroopTemplate GetTemplate(TroopLevelTO troop) {
		return Config.Shared.GetTroopById(troop.troopId);
	}

	/// <summary>
	/// The level after the given one on the same upgrade path; null at the top.
	/// </summary>
	public static TroopTemplate GetNextLevel(TroopTemplate template) {
		return Array.Find(Config.Shared.troopTemplates, t => t.troopUpgradePath_id == template.troopUpgradePath_id && t.level == template.level + 1);
	}

	// 100 a level plus the XP the level takes.
	public static int GetTroopPower(TroopTemplate template) {
		return 100 * template.level + template.xpRequired;
	}

	// Strongest first, equal power by id.
	public static List<TroopTemplate> SortByPower(List<TroopTemplate> troops) {
		return troops.OrderByDescending(GetTroopPower).ThenBy(t => t.id, StringComparer.Ordinal).ToList();
	}

	// A troop is locked until it has the sparks its upgrade path needs.
	public static bool IsLocked(TroopLevelTO troop) {
		TroopUpgradePath path = Config.Shared.GetTroopUpgradePathById(GetTemplate(troop).troopUpgradePath_id);
		return path != null && troop.sparks < path.troopUnlockSparkRequired;
	}
}
