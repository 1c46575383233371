/// <summary>
/// A world the player can travel to: its setup and its session.
/// </summary>
public class TileWorld {
	// The world being shown, or being prepared while a travel evaluates its pre-load actions.
	public static TileWorld Primary { get; set; }

	public bool Paused { get; set; }
	public WorldSetup Setup { get; private set; }
	public WorldSession WorldSession { get; private set; }

	public TileWorld(WorldSetup setup) {
		Setup = setup;
		WorldSession = new WorldSession(this);
	}
}
