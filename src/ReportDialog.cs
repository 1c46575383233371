using com.torvinex.wolf.model;

/// <summary>
/// Asks the player to confirm a report, naming who (and which message, when there is one) it is
/// about.
/// </summary>
public class ReportDialog : BaseDialog {
	public enum ReportType { Player }

	public UILabel message;

	public static void Show(ReportType type, string clide, NotificationTO notification) {
		ReportDialog dialog = Open<ReportDialog>();
		string who = notification?.senderName ?? notification?.membership?.playerName ?? clide;
		dialog.message.text = Lang.Tran("report-" + type.ToString().ToLower(), "name", who, "Report [name]?");
		if (notification != null && !string.IsNullOrEmpty(notification.message)) {
			dialog.message.text += "\n\"" + notification.message + "\"";
		}
	}
}
