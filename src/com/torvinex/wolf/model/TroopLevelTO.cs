namespace com.torvinex.wolf.model {
	/// <summary>
	/// One of the player's troops.
	/// </summary>
	public class TroopLevelTO {
		public string troopId;
	}
}
