using UnityEngine;
using Logger = com.torvinex.logging.Logger;

namespace comms {
	/// <summary>
	/// Answers a player's request to join the alliance. Mocked comms keep the answer on this device.
	/// </summary>
	public static class ApproveMembershipCommand {
		public static void Approve(string clide) {
			Send(clide, true, null);
		}

		public static void Decline(string clide, string message) {
			Send(clide, false, message);
		}

		static void Send(string clide, bool approve, string message) {
			if (DeviceSettings.MockedComms) {
				Logger.InfoCh("comms", "Mocked comms: the answer to", clide, "stays on this device");
				return;
			}
			string query = "/approveMembership?clide=" + WWW.EscapeURL(clide) + "&approve=" + (approve ? 1 : 0) + "&message=" + WWW.EscapeURL(message);
			Session.Instance.StartCoroutine(Session.Instance.Network.Get(query, answer => Logger.InfoCh("comms", "Join request of", clide, "now", answer)));
		}
	}
}
