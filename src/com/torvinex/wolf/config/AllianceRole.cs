namespace com.torvinex.wolf.config {
	/// <summary>
	/// GameConfig entry that records look up by id.
	/// </summary>
	public class AllianceRole {
		public string id = string.Empty;
		public bool approveJoiner;
	}
}
