namespace com.torvinex.wolf.model {
	/// <summary>
	/// The XP one troop (by the template id of its level) earned in a battle.
	/// </summary>
	public class TroopExperienceEarnedTO {
		public string troopId;
		public int xpEarned;
	}
}
