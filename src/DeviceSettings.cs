using UnityEngine;

/// <summary>
/// Settings of this device, kept in PlayerPrefs.
/// </summary>
public static class DeviceSettings {
	public static bool DevLogin {
		get { return PlayerPrefs.GetInt("DevLogin", 0) == 1; }
	}

	public static bool MockedComms {
		get { return PlayerPrefs.GetInt("MockedComms", 0) == 1; }
	}

	public static string Language {
		get { return PlayerPrefs.GetString("Language", "en"); }
	}
}
