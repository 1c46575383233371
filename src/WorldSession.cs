using System.Collections;
using Logger = com.torvinex.logging.Logger;

/// <summary>
/// A world's session hooks, run by scene travel around the building of the world's view.
/// </summary>
public class WorldSession {
	readonly TileWorld world;

	public WorldSession(TileWorld world) {
		this.world = world;
	}

	// Runs once the world's scene is loaded, before its view is made.
	public IEnumerator OnBeforeWorldViewLoaded() {
		Logger.InfoCh("world", "Preparing", world.Setup);
		yield break;
	}

	// The view built for this world is shown.
	public IEnumerator OnAfterWorldViewLoaded(WorldView view) {
		view.Visible = true;
		if (world.Setup is HomeWorldSetup) {
			CanvasHud.Show(view);
		}
		Logger.InfoCh("world", "Entered", world.Setup);
		yield break;
	}

	// The battle or visit is over: back home.
	public void OnEndOfSession() {
		Logger.InfoCh("world", "Ended", world.Setup);
		Session.Instance.Scenes.GoToHomeWorld();
	}
}
