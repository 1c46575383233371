using System;

/// <summary>
/// The server's clock: the device clock set right by the difference measured at login.
/// </summary>
public class ServerTime {
	public static ServerTime Instance { get; } = new ServerTime();

	TimeSpan offset;

	public DateTime GetCurrentTime() {
		return DateTime.UtcNow + offset;
	}

	// Takes the server's current time, in milliseconds since 1970.
	public void Sync(long serverMillis) {
		offset = DateTimeOffset.FromUnixTimeMilliseconds(serverMillis).UtcDateTime - DateTime.UtcNow;
	}
}
