/*
 * Fills the space bridge context panel: the top panel reports how many chests are ready, and one
 * of two bottom panels is shown depending on whether the chest shop count is above zero. SetUp
 * runs on Populate and again on each OnEnable, so the text follows current state whenever the
 * panel reappears. OpenSpaceBridge opens either the chest dialog or the chest shop, and
 * ClaimCrystals always opens the shop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using com.torvinex.wolf.config;
using com.torvinex.wolf.model;

public class CanvasContextSpaceBridge : CanvasContextUpgrade
{
	[Serializable]
	private struct PanelDetails
	{
		public GameObject holder;
		public UILabel title;
		public UILabel description;
		public ButtonSymbol button;
	}

	[SerializeField]
	private PanelDetails top;
	[SerializeField]
	private PanelDetails bottomCrystalsAvailable;
	[SerializeField]
	private PanelDetails bottomNoCrystals;

	public override void Populate(TileEntity entity)
	{
		base.Populate(entity);
		SetUp();
	}

	void OnEnable()
	{
		SetUp();
	}

	private void SetUp()
	{
		SetUpTopPanel();
		int shopAvailable = ConfigUtils.GetRoosterCountForChestShopCategory();

		// Only one bottom panel is active at a time, because each bottom setup method hides the
		// other holder before showing its own.
		if (shopAvailable > 0)
		{
			SetUpBottomCrystalsAvailable();
		}
		else
		{
			SetUpBottomNoCrystals();
		}
	}

	private void SetUpTopPanel()
	{
		int chestsToShow = SpaceBridgeDialog.GetNumChestsToShow();

		if (top.title != null)
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>() { { "amount", chestsToShow.ToString() } };
			top.title.text = Lang.Tran("spacebridge-ctx-chest-amount", parameters);
		}

		if (top.description != null)
		{
			if (chestsToShow > 0)
			{
				top.description.text = Lang.Tran("spacebridge-ctx-ready-to-open");
			}
			else
			{
				top.description.text = Lang.Tran("spaceBridge-GetMoreCrystals");
			}
		}

		if (top.button != null)
		{
			if (chestsToShow > 0)
			{
				top.button.SetText(Lang.Tran("buttonSpaceBridge-OpenCrystals"));
			}
			else
			{
				top.button.SetText(Lang.Tran("buttonSpaceBridge-Store"));
			}
		}
	}

	private void SetUpBottomCrystalsAvailable()
	{
		GameObjectUtils.SetActiveIfExists(bottomNoCrystals.holder, false);
		GameObjectUtils.SetActiveIfExists(bottomCrystalsAvailable.holder, true);

		if (bottomCrystalsAvailable.title != null)
		{
			int shopAvailable = ConfigUtils.GetRoosterCountForChestShopCategory();
			Dictionary<string, string> parameters = new Dictionary<string, string>() { { "amount", shopAvailable.ToString() } };
			bottomCrystalsAvailable.title.text = Lang.Tran("spacebridge-ctx-shop-amount", parameters);
		}
	}

	private void SetUpBottomNoCrystals()
	{
		GameObjectUtils.SetActiveIfExists(bottomCrystalsAvailable.holder, false);
		GameObjectUtils.SetActiveIfExists(bottomNoCrystals.holder, true);

		if (bottomNoCrystals.description != null)
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>();

			UserProfile userProfile = Session.Instance.Profile;
			List<KeyValuePair<ShopCategoryItem, DateTime>> times = ConfigUtils.GetTimesWhenFreeCrystalsBecomeAvailable(userProfile);
			// This search keeps the item whose last purchase lies furthest in the past; because it
			// starts from a zero span, an item is picked only if its elapsed time is positive.
			TimeSpan mostSince = new TimeSpan();
			ShopCategoryItem itemWaitingLongest = null;

			foreach (KeyValuePair<ShopCategoryItem, DateTime> i in times)
			{
				ShopCategoryItem item = i.Key;
				long? purchaseTime = userProfile.ScheduledItems.GetLastPurchaseTimeForItem(item.itemId);

				TimeSpan elapsed = ServerTime.Instance.GetCurrentTime() - DateUtils.UnixTimeStampToDateTime(purchaseTime.Value);

				if (elapsed.TotalMinutes > mostSince.TotalMinutes)
				{
					mostSince = elapsed;
					itemWaitingLongest = item;
				}
			}

			// If no item was picked, the description keeps whatever text it had before.
			if (itemWaitingLongest != null)
			{
				uint coolDownHr = itemWaitingLongest.scheduledCoolDownInHours;
				// The remaining wait in seconds is the cooldown minus the time already waited; for
				// example, a 4 hour cooldown with 3 hours elapsed gives 14400 - 10800 = 3600.
				int timeToGet = ((int)coolDownHr * 3600) - (int)mostSince.TotalSeconds;
				parameters["time"] = DateUtils.CreateFriendlyTimeSpanString(timeToGet);
			
				bottomNoCrystals.description.text = Lang.Tran("spacebridge-ctx-time", parameters);
			}
		}
	}

	public void OpenSpaceBridge()
	{
		// When chests are ready, the context ends before the dialog opens; otherwise it goes
		// straight to the chest shop without ending.
		if (SpaceBridgeDialog.GetNumChestsToShow() > 0)
		{
			End();
			SpaceBridgeDialog.Show();
		}
		else
		{
			SpaceBridgeDialog.ShowChestShop();
		}
	}

	public void ClaimCrystals()
	{
		SpaceBridgeDialog.ShowChestShop();
	}
}
