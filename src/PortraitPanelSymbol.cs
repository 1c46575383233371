/*
 * Sets an icon sprite and a caption from a reward or an in-app bundle; only chest rewards get a
 * caption, and for other rewards and bundles Activate hides it.
 */
using com.torvinex.wolf.config;
using UnityEngine;

/// <summary>
/// The picture of a reward or bundle, with the reward's name.
/// </summary>
public class PortraitPanelSymbol : MonoBehaviour {
	public UISprite icon;
	public UILabel caption;

	public void SetTemplate(BaseReward reward, int quantity = 0) {
		ChestReward chest = reward as ChestReward;
		CurrencyReward currency = reward as CurrencyReward;
		// The sprite name is the chest id, else the currency's resource type, else the reward's
		// class name.
		icon.spriteName = chest != null ? chest.chestId_id : currency != null ? currency.resource.type.ToString() : reward.GetType().Name;
		caption.Activate(chest != null ? Lang.Tran(chest.chestId_id) : null);
	}

	public void SetTemplate(InAppPurchaseBundle bundle) {
		icon.spriteName = bundle == null ? null : bundle.id;
		caption.Activate(null);
	}
}
