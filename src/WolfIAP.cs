using System;
using System.Collections;
using System.Collections.Generic;
using com.torvinex.wolf.config;
using Logger = com.torvinex.logging.Logger;

/// <summary>
/// In-app purchases through the store's billing plug-in. PurchaseConsumed gets the SKU id of each
/// purchase that was paid and used up.
/// </summary>
public static class WolfIAP {
	public static event Action<string> PurchaseConsumed;

	// The store's price, else the config's.
	public static string GetPriceStr(InAppPurchaseSku sku) {
		return BillingPlugin.GetLocalizedPrice(ConfigUtils.Resolve(sku.googlePlaySku, null)) ?? sku.price;
	}

	/// <summary>
	/// Buys the bundle. A paid purchase is consumed, completes the timeline's step and raises
	/// PurchaseConsumed; onDone gets whether it was paid.
	/// </summary>
	public static IEnumerator StartPurchaseTask(InAppPurchaseBundle bundle, UserTimeline timeline, Action<bool> onDone, string trafficSource) {
		Dictionary<string, string> parameters = new Dictionary<string, string> { { "iap_bundle", bundle.id }, { "ig_traffic_source", trafficSource ?? "" } };
		Analytics.TrackEvent("iap.start", parameters);
		yield return null; // the store's purchase sheet
		bool paid = BillingPlugin.Consume(BillingPlugin.Purchase(ConfigUtils.Resolve(bundle.sku.googlePlaySku, null)));
		Logger.Info("Purchase of " + bundle.id + (paid ? " paid" : " not paid"));
		parameters["iap_result"] = paid ? "paid" : "unpaid";
		Analytics.TrackEvent("iap.finish", parameters);
		if (paid) {
			if (timeline != null) {
				timeline.StepPurchased();
			}
			if (PurchaseConsumed != null) {
				PurchaseConsumed(bundle.sku_id);
			}
		}
		if (onDone != null) {
			onDone(paid);
		}
	}
}
