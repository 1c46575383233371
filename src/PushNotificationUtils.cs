using UnityEngine;
using Logger = com.torvinex.logging.Logger;

/// <summary>
/// Push notifications: the OS asks the player's permission once.
/// </summary>
public static class PushNotificationUtils {
	public static void AskForPushNotification() {
		if (PlayerPrefs.GetInt("PushNotificationsAsked", 0) == 0) {
			PlayerPrefs.SetInt("PushNotificationsAsked", 1);
			Logger.LogCh("push", "Asking for permission to send notifications");
		}
	}
}
