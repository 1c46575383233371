namespace com.torvinex.wolf.model {
	/// <summary>
	/// The outcome of a battle, as kept in the player's records.
	/// </summary>
	public class BattleResultTO {
		public string id;
		public long time;
		public string attackerName;
		public string[] attackerTroops = new string[0];
		// A defence marked to play back to the player when they next come home.
		public bool autoReplay;
		public bool replayed;
		public string defenderName;
		// The attacker's troop levels as the battle started, and the XP each troop earned.
		public TroopLevelTO[] attackerTroopLevels = new TroopLevelTO[0];
		public TroopExperienceEarnedTO[] troopsExperienceEarned = new TroopExperienceEarnedTO[0];
	}
}
