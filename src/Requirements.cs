using System;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;

/// <summary>
/// Checks of what the player needs for something.
/// </summary>
public static class Requirements {
	// The profile can reach the troop level: it holds the level below on that path, with the XP.
	public static Func<bool> GetTroopPredicate(TroopTemplate template, UserProfile profile) {
		return () => {
			TroopLevelTO owned = profile.Troops.GetTroopLevelByUpgradePathId(template.troopUpgradePath_id);
			return owned != null && TroopUtils.GetTemplate(owned).level == template.level - 1 && owned.xp >= template.xpRequired;
		};
	}

	public static RequirementResult Eval(Func<bool> predicate) {
		return new RequirementResult { Success = predicate() };
	}
}
