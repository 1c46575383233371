using System;
using com.torvinex.wolf.config;

public static class FactionUtils {
	// The bundle for the faction, else the one for no faction, else null.
	public static FactionSceneBundle Resolve(FactionSceneBundle[] bundles, FactionConfig faction) {
		return Array.Find(bundles, b => faction != null && b.faction == faction.id)
			?? Array.Find(bundles, b => string.IsNullOrEmpty(b.faction));
	}

	// The named sound event; a faction-specific one is the player's faction's version of it.
	public static void PostSoundEvent(string name, bool factionSpecific) {
		UserProfile profile = UserProfile.Current;
		Sound.PostEvent(factionSpecific && profile != null ? profile.Data.faction + "_" + name : name);
	}
}
