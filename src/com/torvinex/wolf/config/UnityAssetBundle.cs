namespace com.torvinex.wolf.config {
	/// <summary>
	/// GameConfig entry that records look up by id.
	/// </summary>
	public class UnityAssetBundle {
		public string id = string.Empty;
	}
}
