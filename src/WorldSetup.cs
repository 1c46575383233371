using System;
using com.torvinex.wolf.config;

/// <summary>
/// What a world holds: who attacks (nobody in a peaceful world) and whose base it is.
/// </summary>
public abstract class WorldSetup {
	public WorldPlayerInfo Attacker { get; private set; }
	public WorldPlayerInfo Defender { get; private set; }

	public bool IsPeaceful {
		get { return Attacker == null; }
	}

	protected WorldSetup(WorldPlayerInfo attacker, WorldPlayerInfo defender) {
		Attacker = attacker;
		Defender = defender;
	}

	public abstract WorldType GetWorldType();

	public abstract string GetLoadingString();

	// The canvas config whose id is the world type's name, or null.
	public CanvasConfig GetCanvasConfig() {
		string id = GetWorldType().ToString();
		return Array.Find(Config.Shared.canvasConfigs, c => c.id == id);
	}

	// The faction of the base the world shows, or null.
	public FactionConfig GetWorldFaction() {
		return Array.Find(Config.Shared.factions, f => f.id == Defender.Faction);
	}

	public override string ToString() {
		return GetWorldType() + " world of " + Defender.Name;
	}
}
