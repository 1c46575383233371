namespace com.torvinex.wolf.config {
	/// <summary>
	/// Global tuning values of the game config.
	/// </summary>
	public class GlobalsConfig {
		public int allianceUnlockLevel;
		// The longest comment a declined join request may carry.
		public uint maxApproveMembershipCommentLength;
	}
}
