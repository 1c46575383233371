/// <summary>
/// The player's push notification choices.
/// </summary>
public class NotificationsDialog : BaseDialog {
	public static void Show() {
		Open<NotificationsDialog>();
	}
}
