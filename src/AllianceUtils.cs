using com.torvinex.wolf.config;

/// <summary>
/// Alliance rules of the game config.
/// </summary>
public static class AllianceUtils {
	// The role's name for its holders, e.g. "Leaders".
	public static string GetLocalisedRolePlural(AllianceRole role) {
		return Lang.Tran("alliance-role-" + role.id + "-plural", role.id);
	}

	public static bool AreAlliancesUnlocked() {
		return Session.Instance.Profile.Info.GetLevel() >= Config.Globals.allianceUnlockLevel;
	}
}
