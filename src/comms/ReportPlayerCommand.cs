using UnityEngine;
using Logger = com.torvinex.logging.Logger;

namespace comms {
	/// <summary>
	/// Reports a player, with the message the report is about when there is one. Mocked comms keep
	/// the report on this device.
	/// </summary>
	public static class ReportPlayerCommand {
		public static void Report(string clide, string message) {
			if (DeviceSettings.MockedComms) {
				Logger.InfoCh("comms", "Mocked comms: the report on", clide, "stays on this device");
				return;
			}
			string query = "/report?clide=" + WWW.EscapeURL(clide) + "&message=" + WWW.EscapeURL(message);
			Session.Instance.StartCoroutine(Session.Instance.Network.Get(query, answer => Logger.InfoCh("comms", "Report on", clide, "recorded", answer)));
		}
	}
}
