namespace com.torvinex.wolf.config {
	/// <summary>
	/// The canvas HUD's settings: the notifications it shows from the start.
	/// </summary>
	public class CanvasHudConfig {
		public DefaultNotification[] notifications = new DefaultNotification[0];
	}
}
