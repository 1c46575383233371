using System;
using System.Collections.Generic;
using com.torvinex.wolf.config;

/// <summary>
/// A player taking part in a world: attacker or defender.
/// </summary>
public class WorldPlayerInfo {
	public string Name { get; private set; }
	public string Faction { get; private set; }
	public string[] Troops { get; private set; }
	public Dictionary<ResourceType, int> Resources { get; private set; }
	// The player's profile when the player is the one playing; null for others.
	public UserProfile Profile { get; private set; }
	public string Clide { get; set; }

	public WorldPlayerInfo(string name, string faction, string[] troops, Dictionary<ResourceType, int> resources) {
		Name = name;
		Faction = faction;
		Troops = troops;
		Resources = resources;
	}

	public WorldPlayerInfo(UserProfile profile)
		: this(profile.Name, profile.Data.faction, profile.Troops.Troops.ConvertAll(t => TroopUtils.GetTemplate(t).troopUpgradePath_id).ToArray(), profile.Data.resources) {
		Profile = profile;
		Clide = profile.Clide;
	}
}
