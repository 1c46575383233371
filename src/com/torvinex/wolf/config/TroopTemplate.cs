namespace com.torvinex.wolf.config {
	/// <summary>
	/// One level of a troop on its upgrade path. A level with a stage is reached through the
	/// workshop; one without is reached as soon as the troop has its XP.
	/// </summary>
	public class TroopTemplate {
		public string id;
		public string troopUpgradePath_id;
		public int level;
		public int xpRequired;
		public TroopStage troopStage;
	}
}
