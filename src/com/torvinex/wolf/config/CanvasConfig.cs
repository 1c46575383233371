namespace com.torvinex.wolf.config {
	/// <summary>
	/// The background scenes for one world type (its id), by faction.
	/// </summary>
	public class CanvasConfig {
		public string id;
		public FactionSceneBundle[] sceneBundle = new FactionSceneBundle[0];
	}
}
