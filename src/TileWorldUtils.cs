using System;

public static class TileWorldUtils {
	// Whether any troop earned XP in the world's battle.
	public static bool BattleGaveXP(TileWorld world) {
		return Array.Exists(world.BattleDirector.TroopsExperienceEarned, t => t.xpEarned > 0);
	}
}
