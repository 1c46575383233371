using com.torvinex.wolf.config;

namespace com.torvinex.wolf.model {
	/// <summary>
	/// The player's push notification choices.
	/// </summary>
	public class SnsPreferenceTO {
		public NotificationPref[] disabledNotifications = new NotificationPref[0];
	}
}
