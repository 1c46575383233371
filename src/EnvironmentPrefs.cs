using UnityEngine;

/// <summary>
/// The server environment the game plays against; its address is the GameServer setting.
/// </summary>
public static class EnvironmentPrefs {
	public static string environment = "local";

	public static string ServerUrl {
		get { return PlayerPrefs.GetString("GameServer", string.Empty); }
	}
}
