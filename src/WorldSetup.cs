using System;
using System.Collections.Generic;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;

/// <summary>
/// What a world holds: who attacks (nobody in a peaceful world) and whose base it is.
/// </summary>
public abstract class WorldSetup {
	public WorldPlayerInfo Attacker { get; private set; }
	public WorldPlayerInfo Defender { get; private set; }
	// The base's layout: the defender's own, or the one a replay was given.
	public LayoutTO Layout { get; protected set; }
	// The attacker's troop levels as the battle started.
	public List<TroopLevelTO> PreBattleTroopLevels { get; protected set; }

	public bool IsPeaceful {
		get { return Attacker == null; }
	}

	protected WorldSetup(WorldPlayerInfo attacker, WorldPlayerInfo defender) {
		Attacker = attacker;
		Defender = defender;
		Layout = defender.Profile == null ? null : defender.Profile.Data.layout;
	}

	// Takes the playing attacker's troop levels as a battle in this setup starts; a replay keeps
	// the ones it was given.
	public void StartBattle() {
		if (Attacker.Profile != null) {
			PreBattleTroopLevels = new List<TroopLevelTO>(Attacker.Profile.Troops.PopulateToTroopTO().troops);
		}
	}

	// A battle fought for real; a replay only when it replays the battle just fought.
	public virtual bool IsOriginalBattleOrReplay() {
		return !IsPeaceful;
	}

	// The battle's result: what its recorder recorded and the XP each troop earned.
	public BattleResultTO PopulateToBattleResult(TileWorld world) {
		BattleResultTO result = new BattleResultTO();
		world.FindComponent<InputRecorder>().PopulateToTO(result);
		result.troopsExperienceEarned = world.BattleDirector.TroopsExperienceEarned;
		return result;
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
