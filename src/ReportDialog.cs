using com.torvinex.wolf.model;

/// <summary>
/// Asks the player to confirm a report, naming who (and which message, when there is one) it is
/// about; the confirm sends it.
/// </summary>
public class ReportDialog : BaseDialog {
	public enum ReportType { Player }

	public UILabel message;
	string clide;
	NotificationTO notification;

	public static void Show(ReportType type, string clide, NotificationTO notification) {
		ReportDialog dialog = Open<ReportDialog>();
		dialog.clide = clide;
		dialog.notification = notification;
		string who = clide;
		if (notification != null) {
			who = notification.senderName ?? (notification.membership == null ? null : notification.membership.playerName) ?? clide;
		}
		dialog.message.text = Lang.Tran("report-" + type.ToString().ToLower(), "name", who, "Report [name]?");
		if (notification != null && !string.IsNullOrEmpty(notification.message)) {
			dialog.message.text += "\n\"" + notification.message + "\"";
		}
	}

	// Sends the report, with the message it is about when there is one, and closes.
	public void ConfirmClicked() {
		comms.ReportPlayerCommand.Report(clide, notification == null ? null : notification.message);
		Close();
	}
}
