namespace com.torvinex.wolf.config {
	/// <summary>
	/// GameConfig entry that records look up by id.
	/// </summary>
	public class BuildingTemplate {
		public string id = string.Empty;
		public int level;
		public string[] tags = new string[0];
		public RequirementSet requirements;
	}
}
