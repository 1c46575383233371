using UnityEngine;

namespace com.torvinex.logging {
	/// <summary>
	/// The game's log, by channel. Reached through `using Logger=com.torvinex.logging.Logger;`.
	/// </summary>
	public static class Logger {
		public static void Info(string message) {
			Debug.Log(message);
		}

		public static void LogCh(string channel, string message) {
			Debug.Log("[" + channel + "] " + message);
		}

		public static void InfoCh(string channel, params object[] args) {
			LogCh(channel, string.Join(" ", args));
		}
	}
}
