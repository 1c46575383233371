using UnityEngine;

namespace com.torvinex.analytics {
	/// <summary>
	/// Asks the device for its advertising identifier; none where the device has no such service.
	/// </summary>
	public static class UserFingerPrintingUtils {
		static string advertisingId;

		public static void RequestAdvertisingIdentifier(bool limitTracking) {
			try {
				using (AndroidJavaClass client = new AndroidJavaClass("com.google.android.gms.ads.identifier.AdvertisingIdClient")) {
					advertisingId = client.Call<string>("getId", limitTracking);
				}
			} catch (System.Exception e) {
				Debug.Log("No advertising id: " + e.Message);
			}
		}

		public static string GetAdvertisingId() {
			return advertisingId;
		}
	}
}
