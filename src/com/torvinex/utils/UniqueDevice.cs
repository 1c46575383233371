using UnityEngine;

namespace com.torvinex.utils {
	/// <summary>
	/// The engine's advertising id for this device; none where the device has no such service.
	/// </summary>
	public static class UniqueDevice {
		public static string GetAdvertisingId() {
			try {
				using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					return unity.GetStatic<string>("advertisingIdentifier");
				}
			} catch (System.Exception e) {
				Debug.Log("No unique device id: " + e.Message);
				return null;
			}
		}
	}
}
