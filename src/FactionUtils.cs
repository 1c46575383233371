using System;
using com.torvinex.wolf.config;

public static class FactionUtils {
	// A faction-specific event carries the player's faction, e.g. "battle_victory_autobots".
	public static void PostSoundEvent(string name, bool factionSpecific) {
		Sound.PostEvent(factionSpecific && Session.HasProfile ? name + "_" + Session.Instance.Profile.Data.faction : name);
	}

	// The bundle for the faction, else the one for no faction, else null.
	public static FactionSceneBundle Resolve(FactionSceneBundle[] bundles, FactionConfig faction) {
		return Array.Find(bundles, b => faction != null && b.faction == faction.id)
			?? Array.Find(bundles, b => string.IsNullOrEmpty(b.faction));
	}
}
