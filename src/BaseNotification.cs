using System;
using com.torvinex.wolf.model;

/// <summary>
/// A chat entry made from what the server sent.
/// </summary>
public class BaseNotification {
	public NotificationTO SrcNotificationTo { get; private set; }

	public BaseNotification(NotificationTO to) {
		SrcNotificationTo = to;
	}

	// Shows how long ago, by the server's clock, the entry was sent; without a label nothing shows.
	public void PopulateTimeAgo(UILabel label) {
		if (!label) {
			return;
		}
		TimeSpan ago = ServerTime.Instance.GetCurrentTime() - DateUtils.UnixTimeStampToDateTime(SrcNotificationTo.time);
		string time = ago.TotalDays >= 1 ? (int) ago.TotalDays + "d" : ago.TotalHours >= 1 ? (int) ago.TotalHours + "h" : ago.TotalMinutes >= 1 ? (int) ago.TotalMinutes + "m" : null;
		label.text = time == null ? Lang.Tran("time-just-now", "just now") : Lang.Tran("time-ago", "time", time, "[time] ago");
	}
}
