namespace com.torvinex.wolf.config {
	/// <summary>
	/// Global tuning values of the game config.
	/// </summary>
	public class GlobalsConfig {
		public int allianceUnlockLevel;
		// The rate-game prompt needs this castle level and this many attacks since its last dismissal.
		public int rateGameCastleLevel;
		public int rateGameBattleCount;
		// The longest comment a declined join request may carry.
		public uint maxApproveMembershipCommentLength;
	}
}
