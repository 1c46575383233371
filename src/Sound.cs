using Logger = com.torvinex.logging.Logger;

/// <summary>
/// The game's sound: music and effect levels and switches, kept in the device settings. Nothing is
/// played; each change and event goes to the log.
/// </summary>
public static class Sound {
	public static bool MusicEnabled {
		get { return DeviceSettings.MusicEnabled; }
		set {
			DeviceSettings.MusicEnabled = value;
			SetMusicVolume(DeviceSettings.MusicVolume);
		}
	}

	public static bool SfxEnabled {
		get { return DeviceSettings.SfxEnabled; }
	}

	// The level heard: the set volume, or none while switched off.
	public static void SetMusicVolume(float v) {
		Logger.LogCh("sound", "music volume " + (MusicEnabled ? v : 0f));
	}

	public static void SetSfxVolume(float v) {
		Logger.LogCh("sound", "sfx volume " + (SfxEnabled ? v : 0f));
	}

	// Switches the effects and tells the effect players the new level.
	public static void SetAndBroadcastSfxSetting(bool enabled) {
		DeviceSettings.SfxEnabled = enabled;
		SetSfxVolume(DeviceSettings.SfxVolume);
	}

	public static void PostEvent(string name) {
		if (SfxEnabled) {
			Logger.LogCh("sound", "event " + name);
		}
	}
}
