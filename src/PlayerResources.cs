using System;
using System.Collections.Generic;
using com.torvinex.wolf.config;

/// <summary>
/// The player's resources: stones, XP and the rest, by type.
/// </summary>
public class PlayerResources {
	readonly Dictionary<ResourceType, int> amounts;

	// The type, the new amount and the change.
	public event Action<ResourceType, int, int> Changed;
	// XP earned and the building it came from (null when not from a building).
	public event Action<int, EntityBuilding> XpEarned;

	public PlayerResources(Dictionary<ResourceType, int> amounts) {
		this.amounts = amounts;
	}

	public int Get(ResourceType type) {
		int amount;
		return amounts.TryGetValue(type, out amount) ? amount : 0;
	}

	// The most of a type the player can hold, from the game config; no bonuses are modelled, so
	// withBonuses gives the same cap.
	public int GetCap(ResourceType type, bool withBonuses) {
		int cap;
		return Config.Shared.resourceCaps.TryGetValue(type, out cap) ? cap : int.MaxValue;
	}

	public void Add(ResourceType type, int amount, EntityBuilding source) {
		amounts[type] = Get(type) + amount;
		if (Changed != null) {
			Changed(type, amounts[type], amount);
		}
		if (type == ResourceType.PlayerXp && XpEarned != null) {
			XpEarned(amount, source);
		}
	}
}
