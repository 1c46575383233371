using System.Collections.Generic;
using com.torvinex.wolf.config;

/// <summary>
/// What a troop grid shows: its front tile, prefabs other than the grid's own, the selected troop
/// and how troops are marked.
/// </summary>
public class TroopGridParams {
	public bool showMarketing;
	public bool showRemoveTroop;
	public UnityAsset itemPrefab;
	public UnityAsset frontPrefab;
	public TroopTemplate selectedTroop;
	public bool lockUnavailableForBattle;
	public bool lockUnavailableForOutpost;
	public bool useUpgradeRooster;
	public List<TroopIdentityTemplate> unselectableIdentities;
}
