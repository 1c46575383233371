namespace com.torvinex.wolf.model {
	/// <summary>
	/// One of the player's troops: the troop template of its level, its XP and, while it is being
	/// upgraded to a staged level, when that upgrade started.
	/// </summary>
	public class TroopLevelTO {
		public string troopId;
		public int xp;
		public long upgradeStageStartTime;
		// Sparks collected towards unlocking the troop's upgrade path.
		public int sparks;
	}
}
