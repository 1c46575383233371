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

	public WorldPlayerInfo(string name, string faction, string[] troops, Dictionary<ResourceType, int> resources) {
		Name = name;
		Faction = faction;
		Troops = troops;
		Resources = resources;
	}

	public WorldPlayerInfo(UserProfile profile)
		: this(profile.Name, profile.Data.faction, profile.Troops.Troops.ConvertAll(t => TroopUtils.GetTemplate(t).troopUpgradePath_id).ToArray(), profile.Data.resources) {}
}
