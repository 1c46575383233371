/// <summary>
/// Alliance rules of the game config.
/// </summary>
public static class AllianceUtils {
	public static bool AreAlliancesUnlocked() {
		return Session.Instance.Profile.Info.GetLevel() >= Config.Globals.allianceUnlockLevel;
	}
}
