namespace com.torvinex.wolf.config {
	/// <summary>
	/// A statistic kept for each player; the visible ones are shown on the profile.
	/// </summary>
	public class PlayerStat {
		public string id;
		public bool visibleToPlayer;
	}
}
