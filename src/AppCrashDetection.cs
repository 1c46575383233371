using UnityEngine;

/// <summary>
/// Marks the screen the app is on, so a crash report can tell where it happened.
/// </summary>
public static class AppCrashDetection {
	public static void MarkAppScreen(string screen) {
		PlayerPrefs.SetString("AppCrashDetection.Screen", screen);
	}
}
