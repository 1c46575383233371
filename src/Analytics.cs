using System;
using System.Collections.Generic;
using com.torvinex.wolf.config;
using UnityEngine;

/// <summary>
/// The game's analytics wrapper.
/// </summary>
public static class Analytics {
	public static void TrackEvent(string name, Dictionary<string, string> parameters) {
		AnalyticsSdk.LogEvent(name, parameters);
	}

	// The timeline and which of its steps an offer came from.
	public static void AddBundleParameters(Dictionary<string, string> parameters, InAppPurchaseTimeline timeline, InAppPurchaseTimelineStep step) {
		parameters["iap_timeline"] = timeline.id;
		parameters["iap_timeline_step"] = Array.IndexOf(timeline.steps, step).ToString();
	}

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
