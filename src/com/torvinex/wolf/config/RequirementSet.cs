namespace com.torvinex.wolf.config {
	/// <summary>
	/// What the player must have: a level range (0 = no bound) and resources to pay.
	/// </summary>
	public class RequirementSet {
		public int minLevel;
		public int maxLevel;
		public Resource[] cost = new Resource[0];
	}
}
