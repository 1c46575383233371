using System;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;

/// <summary>
/// Evaluates requirement sets against a player's level and resources, and what a troop level needs.
/// </summary>
public static class Requirements {
	public class EvalResult {
		public bool Passed = true;
		internal bool otherFailed;

		// Whether nothing but paying failed.
		public bool IsCostRelatedRequirementOnly() {
			return !otherFailed;
		}
	}

	// The requirements against the session's player.
	public static bool Eval(RequirementSet requirements) {
		return Evaluate(requirements, UserProfile.Current).Passed;
	}

	public static EvalResult EvalBuilding(RequirementContext ctx) {
		return Evaluate(ctx.Target.requirements, ctx.Profile);
	}

	static EvalResult Evaluate(RequirementSet set, UserProfile profile) {
		EvalResult result = new EvalResult();
		if (set == null) {
			return result;
		}
		result.otherFailed = profile.Info.GetLevel() < set.minLevel || set.maxLevel > 0 && profile.Info.GetLevel() > set.maxLevel;
		bool costFailed = false;
		foreach (Resource cost in set.cost) {
			int have;
			profile.Data.resources.TryGetValue(cost.type, out have);
			costFailed |= have < cost.amount;
		}
		result.Passed = !result.otherFailed && !costFailed;
		return result;
	}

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
