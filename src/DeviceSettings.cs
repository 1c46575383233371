/*
 * Each property maps to one PlayerPrefs key of the same name. Booleans are stored as ints and read
 * true only when the stored int is exactly 1. A missing key gives a default: developer login and
 * mocked comms off, language "en", volumes 1, music and effects on.
 */
using com.torvinex.rpc.userservice;
using UnityEngine;

/// <summary>
/// Settings of this device, kept in PlayerPrefs.
/// </summary>
public static class DeviceSettings {
	/// <summary>
	/// This class only reads it and offers no way to set it.
	/// </summary>
	public static bool DevLogin {
		get { return PlayerPrefs.GetInt("DevLogin", 0) == 1; }
	}

	public static bool MockedComms {
		get { return PlayerPrefs.GetInt("MockedComms", 0) == 1; }
	}

	public static string Language {
		get { return PlayerPrefs.GetString("Language", "en"); }
		set { PlayerPrefs.SetString("Language", value); }
	}

	// Set when the player picks another language; the start after that can tell.
	public static bool LanguageChanged {
		set { PlayerPrefs.SetInt("LanguageChanged", value ? 1 : 0); }
	}

	/// <summary>
	/// Stored as the enum's underlying int; this class has no getter for it.
	/// </summary>
	public static LoginBy AuthLoginBy {
		set { PlayerPrefs.SetInt("AuthLoginBy", (int) value); }
	}

	public static float MusicVolume {
		get { return PlayerPrefs.GetFloat("MusicVolume", 1f); }
		set { PlayerPrefs.SetFloat("MusicVolume", value); }
	}

	public static float SfxVolume {
		get { return PlayerPrefs.GetFloat("SfxVolume", 1f); }
		set { PlayerPrefs.SetFloat("SfxVolume", value); }
	}

	public static bool MusicEnabled {
		get { return PlayerPrefs.GetInt("MusicEnabled", 1) == 1; }
		set { PlayerPrefs.SetInt("MusicEnabled", value ? 1 : 0); }
	}

	public static bool SfxEnabled {
		get { return PlayerPrefs.GetInt("SfxEnabled", 1) == 1; }
		set { PlayerPrefs.SetInt("SfxEnabled", value ? 1 : 0); }
	}
}
