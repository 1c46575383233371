using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A world the player can travel to: its setup and its session.
/// </summary>
public class TileWorld {
	// The world being shown, or being prepared while a travel evaluates its pre-load actions.
	public static TileWorld Primary { get; set; }

	public bool Paused { get; set; }
	public WorldSetup Setup { get; private set; }
	public WorldSession WorldSession { get; private set; }
	// What runs in the world: in a battle, its director and its input recorder.
	readonly List<object> components = new List<object>();

	public BattleDirector BattleDirector {
		get { return FindComponent<BattleDirector>(); }
	}

	public TileWorld(WorldSetup setup) {
		Setup = setup;
		WorldSession = new WorldSession(this);
		if (!setup.IsPeaceful) {
			setup.StartBattle();
			components.Add(new BattleDirector(this));
			components.Add(new InputRecorder(this));
		}
	}

	public T FindComponent<T>() where T : class {
		return components.OfType<T>().FirstOrDefault();
	}
}
