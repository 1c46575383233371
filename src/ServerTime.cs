using System;
using UnityEngine;

/// <summary>
/// The server's clock: the time the profile came with, run on by the game's time since; the
/// device's clock while no time has come.
/// </summary>
public class ServerTime {
	public static ServerTime Instance { get; } = new ServerTime();

	DateTime? synced;
	float syncedAt;

	// The server's time now in unix seconds; 0 for none.
	public void Sync(long serverNow) {
		synced = serverNow == 0 ? null : DateUtils.UnixTimeStampToDateTime(serverNow);
		syncedAt = Time.realtimeSinceStartup;
	}

	public DateTime GetCurrentTime() {
		return synced.HasValue ? synced.Value.AddSeconds(Time.realtimeSinceStartup - syncedAt) : DateTime.UtcNow;
	}
}
