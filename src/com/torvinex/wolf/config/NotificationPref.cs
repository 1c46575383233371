namespace com.torvinex.wolf.config {
	/// <summary>
	/// A kind of push notification the player can switch off.
	/// </summary>
	public class NotificationPref {}
}
