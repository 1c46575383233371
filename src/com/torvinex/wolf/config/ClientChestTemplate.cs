namespace com.torvinex.wolf.config {
	/// <summary>
	/// GameConfig entry that records look up by id.
	/// </summary>
	public class ClientChestTemplate {
		public string id = string.Empty;
		public RequirementSet showRequirements;
	}
}
