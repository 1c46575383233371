namespace com.torvinex.wolf.model {
	/// <summary>
	/// A player's request to join an alliance.
	/// </summary>
	public class AllianceMembershipRequestTO {
		public enum AllianceMembershipStatus { Requested, Approved, Declined }

		public AllianceMembershipStatus status;
		// The asking player.
		public string clide;
		public string playerName;
		public FlagTO playerFlag;
	}
}
