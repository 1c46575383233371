/*
 * Fills one bundle entry cell with a portrait, a name for currency rewards, an "x N" quantity
 * label and an effect object. The two-argument Setup shows a quantity, and for currency rewards it
 * uses the currency amount instead of the passed count. The single-reward Setup hides the quantity
 * and turns the effect on only for a currency of the configured VFXType.
 */
using com.torvinex.wolf.config;
using UnityEngine;

public class BundleItem : MonoBehaviour {

	[SerializeField] private PortraitPanelSymbol Portrait;
	[SerializeField] private UILabel Name;
	[SerializeField] private UILabel XQuantity;
	[SerializeField] private GameObject XQuantityHolder;
	[SerializeField] private ResourceType VFXType;
	[SerializeField] private GameObject ItemVFX;
	
	
	public void Setup(InAppPurchaseBundleItem item, int quantity) {
		int amount = quantity;
		
		GameObjectUtils.SetActiveIfExists(ItemVFX, false);
		Portrait.SetTemplate(item.reward, quantity);
		
		if (item.reward is CurrencyReward) {
			var cr = item.reward as CurrencyReward;
			// For a currency reward the label shows the resource amount, while the portrait above
			// still received the passed quantity.
			amount = cr.resource.amount;
			if (this.Name != null) {
				this.Name.text = WolfLang.GetName(cr.resource.type);
			}
		}
		
		/// setup x
		PopulateUtil.Activate(XQuantity, amount <= 0 ? null : Lang.Tran("x-number", "Number", amount.ToString(), "x [Number]"));
		// The holder shows only for amounts above one, so with an amount of 1 the label gets "x 1"
		// text but its frame stays hidden.
		GameObjectUtils.SetActiveIfExists(XQuantityHolder, amount > 1);
	}

	public void Setup(BaseReward reward) {
		bool isVFX = false;

		if (reward is CurrencyReward) {
			var cr = reward as CurrencyReward;
			// The effect shows only when the currency type equals VFXType; non-currency rewards
			// and a null resource leave it off.
			isVFX = cr.resource != null && cr.resource.type == VFXType;
		}

		GameObjectUtils.SetActiveIfExists(ItemVFX, isVFX);
		Portrait.SetTemplate(reward);
		PopulateUtil.Activate(XQuantity, null);
		GameObjectUtils.SetActiveIfExists(XQuantityHolder, false);
	}
}
