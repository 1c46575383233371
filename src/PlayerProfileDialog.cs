/*
 * Builds a table of label and value rows describing the signed-in player and closes itself when
 * there is no profile to show. Start runs the base setup and then Populate, which fills the header
 * and avatar and then adds, in order, alliance, player level, current XP, HQ level, troops
 * unlocked and each configured stat marked visible to the player. Show returns null when the
 * profile screen feature is off or its prefab cannot be loaded, and PlayerHud.PlayerIconClicked
 * treats that null as the cue to open the avatar creator instead.
 */
using System.Collections.Generic;
using UnityEngine;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;
using SA.Common.Pattern;
using SA.Common.Util;

public class PlayerProfileDialog : BaseDialog {
	[SerializeField] private PlayerProfileItem ItemPrefab;
	[SerializeField] private SAPooledUITable Grid;
	[SerializeField] private UILabel Header;
	[SerializeField] private EmblemSymbol Avatar;

	protected override void Start() {
		base.Start();
		Populate();
	}

	private void Populate() {
		// Both the session check and the null profile check close the dialog before any label is
		// touched.
		if (!Session.HasProfile) {
			Close();
			return;
		}
		UserProfile profile = Session.Instance.Profile;
		if (profile == null) {
			Close();
			return;
		}
		
		if(Header) {
			Header.text = profile.Name;
		}
		
		if(Avatar) {
			Avatar.Setup(profile.Info.Flag);
		}

		List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
		//Clan
		items.Add(new KeyValuePair<string, string>(Lang.Tran("alliance", "Alliance"), profile.Alliance == null ? string.Empty : profile.Alliance.Name));

		//Player Level
		items.Add(new KeyValuePair<string, string>(Lang.Tran("player-level", "Player Level"), StringUtils.AddCommasToNumber(profile.Info.GetLevel())));

		//Current XP
		items.Add(new KeyValuePair<string, string>(Lang.Tran("player-current-xp", "Current XP"), StringUtils.AddCommasToNumber(profile.Resources.Get(ResourceType.PlayerXp))));

		//HQ Level
		items.Add(new KeyValuePair<string, string>(Lang.Tran("castle-level", "HQ Level"), StringUtils.AddCommasToNumber(profile.CastleLevel)));

		//Troops Unlocked
		List<TroopTemplate> troops = profile.Troops.GetTroopsAvailable();
		//Custom calculation of total troops available in colonist system
		int totalTroops = troops.Count;
		// Adds the upgrade paths of the player's faction that are still locked, not hidden, and
		// need a spark to unlock.
		List<TroopUpgradePath> paths = new List<TroopUpgradePath>(Config.Shared.troopUpgradePaths);
		foreach (TroopUpgradePath path in paths)
		{
			TroopLevelTO troop = Session.Instance.Profile.Troops.GetTroopLevelByUpgradePathId(path.id);
			// A path with no troop level yet counts the same as one whose troop is locked.
			if (troop == null || TroopUtils.IsLocked(troop))
			{
				if (path.troopUnlockSparkRequired > 0 && path.hidden == false && path.troopIdentity.faction == profile.GetFactionConfig())
				{
					totalTroops++;
				}
			}
		}
		// Shown as "available \ total". For example, 7 available and 3 still to unlock gives
		// "7 \ 10".
		items.Add(new KeyValuePair<string, string>(Lang.Tran("troops-unlocked", "Troops Unlocked"), troops.Count + " \\ " + totalTroops ));

		PlayerStats playerStats = profile.Stats;
		if (playerStats != null) {
			PlayerStat[] stats = Config.Shared.playerStats;
			foreach (PlayerStat stat in stats) {
				if (stat.visibleToPlayer) {
					long value = playerStats.GetStat(stat);
					// The label key is "player-stat-" followed by the stat id, with no fallback
					// text given to the translation.
					items.Add(new KeyValuePair<string, string>(Lang.Tran(string.Concat("player-stat-", stat.id)), StringUtils.AddCommasToNumber(value)));
				}
			}
		}

		// Each row's PlayerProfileItem receives the pair's key as its name and the pair's value as
		// its data.
		Grid.Populate(ItemPrefab, items, (ui, item) => ui.Populate(item.Key, item.Value));
	}

	/// <summary>
	/// Closes this dialog before opening the avatar creator.
	/// </summary>
	public void AvatarClicked() {
		Close();
		AvatarDialog.ShowAvatarOrLegacyFlagCreator();
	}

	/// <summary>
	/// Returns null when the feature flag is off, the config asset is missing, or the loaded asset
	/// is not a GameObject.
	/// </summary>
	public static PlayerProfileDialog Show() {
		if (ClientFeatureFlags.IsFeatureEnabled(ClientFeatureFlags.ClientFeatureType.PlayerProfileScreen)) {
			com.torvinex.wolf.config.UnityAsset prefabAsset = Config.Shared.uiConfig.playerProfileDialog;
			if (prefabAsset != null) {
				GameObject prefab = ResourceLoader.Instance.Load(prefabAsset) as GameObject;
				if (prefab != null) {
					return RootUI.AddDialogPrefab<PlayerProfileDialog>(prefab);
				}
			}
		}
		return null;
	}
}
