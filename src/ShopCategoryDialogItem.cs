using System;
using System.Collections.Generic;
using System.Linq;
using com.torvinex.wolf.config;
using UnityEngine;

/// <summary>
/// One entry of a shop category: a single item, or a group of items. OnRefresh fires when a purchase
/// made here was paid.
/// </summary>
public class ShopCategoryDialogItem : MonoBehaviour {
	public UILabel Name;

	public event Action OnRefresh;

	List<ShopCategoryItem> items;

	public void Setup(BaseDialog topDialog, List<ShopCategoryItem> items) {
		this.items = items;
		Name.text = string.Join(" + ", items.Select(Title));
	}

	static UserTimeline Timeline(ShopCategoryItem item) {
		return Session.Instance.Profile.Timelines.GetTimelineById(item.inAppPurchaseTimeline_id);
	}

	static InAppPurchaseBundle Bundle(ShopCategoryItem item) {
		UserTimeline timeline = Timeline(item);
		return timeline != null ? timeline.Bundle : item.timeLimitedBundleId != null ? Config.Shared.GetInAppPurchaseBundleById(item.timeLimitedBundleId) : item.inAppPurchaseBundle;
	}

	static string Title(ShopCategoryItem item) {
		if (item.building != null) {
			RequirementContext ctx = new RequirementContext(Session.Instance.Profile) { Target = item.building };
			Requirements.EvalResult result = Requirements.EvalBuilding(ctx);
			return item.building.id + (!result.Passed && !result.IsCostRelatedRequirementOnly() ? " (locked)" : "");
		}
		return item.chest != null ? Lang.Tran(item.chest.id) : Lang.Tran(Bundle(item).bundleName) + (item.debug ? " (debug)" : "");
	}

	/// <summary>
	/// The entry's tap: a timeline's bundle opens its offer, a debug bundle its debug offer, any
	/// other bundle is bought.
	/// </summary>
	public void Press() {
		ShopCategoryItem item = items[0];
		UserTimeline timeline = Timeline(item);
		if (timeline != null) {
			FullscreenBundleDialog.ShowInProgress(timeline, timeline.StepTemplate as InAppPurchaseTimelineStepBundle, timeline.Id, "shop");
		} else if (item.debug) {
			FullscreenBundleDialog.ShowInProgressDebug(null, Config.UIConfig.bundleDialog, Bundle(item), null, "shop");
		} else if (Bundle(item) != null) {
			Session.Instance.StartCoroutine(WolfIAP.StartPurchaseTask(Bundle(item), null, paid => {
				if (paid && OnRefresh != null) {
					OnRefresh();
				}
			}, "shop"));
		}
	}
}
