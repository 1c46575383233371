namespace com.torvinex.wolf.config {
	/// <summary>
	/// A notification toast on the HUD: its prefab and its text's language key.
	/// </summary>
	public class DefaultNotification {
		public UnityAsset prefab;
		public string message;

		public override string ToString() {
			return message;
		}
	}
}
