using com.torvinex.wolf.config;

namespace com.torvinex.wolf.model {
	/// <summary>
	/// A chat entry as the server sends it: a message (from a player, or from the game when it has
	/// no sender id) with its actions, or a join request to the player's alliance.
	/// </summary>
	public class NotificationTO {
		// Seconds since 1970, by the server's clock.
		public long time;
		public string senderClide;
		public string senderName;
		public FlagTO senderFlag;
		public string message;
		public BaseAction[] actions;
		public AllianceMembershipRequestTO membership;
	}
}
