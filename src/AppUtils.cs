using UnityEngine;

/// <summary>
/// The app's store links. The rate-game address is the RateGameURL setting.
/// </summary>
public static class AppUtils {
	static string RateGameURL {
		get { return PlayerPrefs.GetString("RateGameURL", string.Empty); }
	}

	public static bool HasRateGameURL() {
		return RateGameURL != string.Empty;
	}

	public static void GoToRateGameURL() {
		Application.OpenURL(RateGameURL);
	}
}
