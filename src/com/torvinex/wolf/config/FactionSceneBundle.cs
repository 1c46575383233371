namespace com.torvinex.wolf.config {
	/// <summary>
	/// A background scene, for the faction with the given id or, without one, for any faction.
	/// </summary>
	public class FactionSceneBundle {
		public string scene;
		public string faction;
	}
}
