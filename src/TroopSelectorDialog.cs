using System.Collections.Generic;
using com.torvinex.wolf.config;
using UnityEngine;

/// <summary>
/// The player's troops to pick from.
/// </summary>
public class TroopSelectorDialog : BaseDialog {
	[SerializeField] TroopSelectorGrid grid;
	[SerializeField] UILabel botTotal;
	[SerializeField] UILabel combinedPower;

	public static void ShowTeamScreen() {
		Open<TroopSelectorDialog>().Show(new TroopGridParams { showMarketing = true });
	}

	// No front tile; a badge on each troop that can start its stage upgrade.
	public static void ShowForResearchLab() {
		Open<TroopSelectorDialog>().Show(new TroopGridParams { useUpgradeRooster = true });
	}

	// The player's troops by power in one section, its totals on the dialog's labels.
	void Show(TroopGridParams gridParams) {
		grid.OnTroopSelected = Select;
		grid.OnFrontSelected = SpaceBridgeDialog.ShowChestShop;
		List<TroopTemplate> troops = TroopUtils.SortByPower(Session.Instance.Profile.Troops.Troops.ConvertAll(TroopUtils.GetTemplate));
		grid.Show(new[] { new TroopSelectorGrid.SectionDefinition { Troops = troops, GridParams = gridParams, BotTotal = botTotal, CombinedPower = combinedPower } });
	}

	void Select(TroopTemplate troop) {
		grid.Refresh(Select, new TroopGridParams { selectedTroop = troop });
	}
}
