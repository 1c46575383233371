using System;

/// <summary>
/// Dates from unix time and spans of time for display.
/// </summary>
public static class DateUtils {
	public static DateTime UnixTimeStampToDateTime(long timestamp) {
		return DateTime.UnixEpoch.AddSeconds(timestamp);
	}

	public static long DateTimeToUnixTimeStamp(DateTime time) {
		return (long) (time - DateTime.UnixEpoch).TotalSeconds;
	}

	// The two largest units: "1d 4h", "10h 6m", "5m 3s", "42s"; a span already over reads "0s".
	public static string CreateFriendlyTimeSpanString(int seconds) {
		TimeSpan t = TimeSpan.FromSeconds(Math.Max(0, seconds));
		if (t.Days > 0) {
			return t.Days + "d " + t.Hours + "h";
		}
		if (t.Hours > 0) {
			return t.Hours + "h " + t.Minutes + "m";
		}
		return t.Minutes > 0 ? t.Minutes + "m " + t.Seconds + "s" : t.Seconds + "s";
	}
}
