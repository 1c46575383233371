using UnityEngine;

/// <summary>
/// The game's analytics wrapper.
/// </summary>
public static class Analytics {
	/// <summary>
	/// The Android id of this device; none off Android.
	/// </summary>
	public static string GetAndroidId() {
		try {
			using (AndroidJavaClass secure = new AndroidJavaClass("android.provider.Settings$Secure")) {
				return secure.GetStatic<string>("ANDROID_ID");
			}
		} catch (System.Exception e) {
			Debug.Log("No Android id: " + e.Message);
			return null;
		}
	}
}
