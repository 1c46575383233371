namespace com.torvinex.wolf.config {
	/// <summary>
	/// GameConfig entry that records look up by id.
	/// </summary>
	public class TroopUpgradePath {
		public string id = string.Empty;
		public int troopUnlockSparkRequired;
		public bool hidden;
		public TroopIdentityTemplate troopIdentity;
	}
}
