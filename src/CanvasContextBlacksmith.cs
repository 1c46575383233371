/*
 * Fills the blacksmith context panel and keeps it current: every Populate re-subscribes to the
 * profile's troop upgrade started and finished events, whose handler calls Populate again, and
 * OnDestroy drops those subscriptions.
 */
using com.torvinex.wolf.config;
using UnityEngine;

public class CanvasContextBlacksmith : CanvasContextUpgrade
{
	[SerializeField]
	private GameObject accessResearchLab;
	[SerializeField]
	private RoosterSymbol rooster;
	public override void Populate(TileEntity entity)
	{
		base.Populate(entity);

		// Unsubscribing first stops repeated Populate calls, including the ones made by the
		// handler itself, from stacking duplicate handlers.
		Unlisten();
		Session.Instance.Profile.Troops.UpgradeStarted += HandleUpgradeChanged;
		Session.Instance.Profile.Troops.UpgradeFinished += HandleUpgradeChanged;

		// A building still under construction counts one level lower; for example, template level
		// 1 while being built gives 0, which hides research lab access and shows the
		// under-construction label.
		int blacksmithLevel = buildingTemplate.level + (!entity.Building.BeingBuilt ? 0 : -1);

		GameObjectUtils.SetActiveIfExists(accessResearchLab, blacksmithLevel > 0);

		if (blacksmithLevel == 0)
		{
			PopulateUtil.Populate(ItemLevelLabel, Lang.Tran("building-under-construction", "Under Construction"));
		}
		GameObjectUtils.SetActiveIfExists(ItemDescLabel, entity.Building.BeingUpgraded == false && entity.Building.BeingBuilt == false);
		if (rooster != null)
		{
			rooster.SetRoosterFormula(() => Session.HasProfile ? Session.Instance.Profile.Troops.FindStageUpgradeableTroops().Count : 0);
		}
	}

	private void Unlisten()
	{
		if (Session.HasProfile)
		{
			PlayerTroops playerTroops = Session.Instance.Profile.Troops;
			playerTroops.UpgradeStarted -= HandleUpgradeChanged;
			playerTroops.UpgradeFinished -= HandleUpgradeChanged;
		}
	}

	private void HandleUpgradeChanged(int slot, com.torvinex.wolf.model.TroopLevelTO troopLevel)
	{
		Populate(CurrentEntity);
	}

	private void OnDestroy()
	{
		Unlisten();
	}

	public void UpgradeTroopClicked()
	{
		TroopSelectorDialog.ShowForResearchLab();
	}
}
