using UnityEngine;

namespace com.torvinex.utils {
	/// <summary>
	/// Remote log. The logstash service is not reachable from here: messages go to the console.
	/// </summary>
	public class LogstashLogger {
		public static LogstashLogger Instance { get; } = new LogstashLogger();

		public void SendMessageWithJBLog(string message) {
			Debug.LogWarning("[logstash] " + message);
		}
	}
}
