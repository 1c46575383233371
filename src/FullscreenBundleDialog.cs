/*
 * Shows a full-screen offer for an in-app purchase bundle, opened through ShowInProgress or
 * ShowInProgressDebug, which load the dialog prefab, store the tracking strings and call Setup.
 * Setup merges repeated bundle items, fills the fixed item slots first and the pooled grid with
 * the rest, sets the texts, countdown and buy button, and sends a bundle.view event. The dialog
 * closes itself when the countdown ends or when WolfIAP reports this bundle's SKU consumed. In
 * debug mode the buy button also closes it. Each Close also sends the close event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.torvinex.wolf.config;
using raksha;
using UnityEngine;

public class FullscreenBundleDialog : BaseDialog {
	
	/// <summary>
	/// Helper class to de-duplicate items in a bundle
	/// </summary>
	internal class ItemCounts {
		internal InAppPurchaseBundleItem item;
		internal int quantity = 1;
	}
	
	private InAppPurchaseBundle bundle; // keeps track of the bundle so the close event works
	
	[UnityEngine.SerializeField] private PortraitPanelSymbol portrait;
	
	[UnityEngine.SerializeField] private BundleItem[] staticItems;
	
	[UnityEngine.SerializeField] private SAPooledUITable Grid;
	[UnityEngine.SerializeField] private BundleItem itemPrefab;
	
	[UnityEngine.SerializeField] private GameObject countdownContainer;
	[UnityEngine.SerializeField] private Countdown countdown;
	
	[UnityEngine.SerializeField] private UILabel skuName;
	[UnityEngine.SerializeField] private UILabel bundleName;
	[UnityEngine.SerializeField] private UILabel tipText;
	[UnityEngine.SerializeField] private UILabel dividerText;
	
	[UnityEngine.SerializeField] private ButtonSymbol BuyButton;
	[UnityEngine.SerializeField] private UILabel calloutText;

	private string trafficSource;
	private string timelineId;
	
	/// <summary>
	/// Cleared only by ShowInProgressDebug; when false the buy button closes the dialog instead of
	/// starting a purchase.
	/// </summary>
	private bool allowPurchases = true;

	/// <summary>
	/// Returns false; Setup sends bundle.view itself and Close calls TrackCloseEvent explicitly.
	/// </summary>
	protected override bool TrackEventsAutomatically {
		get {
			return false;
		}
	}

	public static void ShowInProgress(UserTimeline timeline, InAppPurchaseTimelineStepBundle step, string timelineId, string trafficSource) {
		// When shared config disables IAPs nothing opens; the resolve default is false, so a
		// missing setting lets the dialog open.
		if (ConfigUtils.Resolve(Config.Shared.feature.disableIAPs, false)) {
			return;
		}

		if (step.inProgressDialog != null) {
			UnityEngine.GameObject root = ResourceLoader.Instance.Load(step.inProgressDialog) as UnityEngine.GameObject;
			if (root != null) {
				var dialog = RootUI.AddDialogPrefab<FullscreenBundleDialog>(root);
				dialog.trafficSource = trafficSource;
				dialog.timelineId = timelineId;
				dialog.Setup(timeline, step.bundle);
			}
		} else if (timeline != null && timeline.StepStatus == com.torvinex.wolf.model.TimelineStatusTO.Status.InProgress && timeline.Bundle != null) {
			TimeLimitedBundleDialog.ShowInProgress(timeline, timeline.StepTemplate as InAppPurchaseTimelineStepBundle, trafficSource);
		}
	}

	public static void ShowInProgressDebug(UserTimeline timeline, UnityAsset dialogPrefab, InAppPurchaseBundle bundle, string timelineId, string trafficSource) {
		UnityEngine.GameObject root = ResourceLoader.Instance.Load(dialogPrefab) as UnityEngine.GameObject;
		if (root != null) {
			var dialog = RootUI.AddDialogPrefab<FullscreenBundleDialog>(root);
			dialog.trafficSource = trafficSource;
			dialog.timelineId = timelineId;
			dialog.allowPurchases = false;
			dialog.Setup(timeline, bundle);
		}
	}

	protected override string GetTrackingAppFunnelPage() {
		return "bundle_fullscreen";
	}
	
	void Awake() {
		// Subscribed in Awake and removed in OnDestroy, so a destroyed dialog stops reacting to
		// consumed purchases.
		WolfIAP.PurchaseConsumed += HandlePurchaseConsumed;
	}
	
	void OnDestroy() {
		WolfIAP.PurchaseConsumed -= HandlePurchaseConsumed;
	}
	
	void HandlePurchaseConsumed(string skuId) {
		// Only a purchase whose SKU id matches the shown bundle's sku_id closes this dialog;
		// before Setup the bundle is null and nothing happens.
		if (this.bundle != null && bundle.sku != null && bundle.sku_id == skuId) {
			Close();
		}
	}

	/// <summary>
	/// note, if an item in a bundle is multiplied in the grid example 5 x 10000, that will be counted as 1 item
	/// </summary>
	private void Setup(UserTimeline timeline, InAppPurchaseBundle bundle) {
		Dictionary<string,string> parameters = new Dictionary<string, string> ();

		// de-dupe the input:
		List<ItemCounts> distinctItems = MakeDistinctItems(bundle);
		// Index of the first distinct item not placed in a static slot; every item from here on
		// goes into the grid.
		int gridStartIndex = 0;

		// static items
		{
			int count = 0;
			
			for (	; 
				count < staticItems.Length && count < distinctItems.Count; 
				++count ) {
				
				if (staticItems[count] != null && distinctItems[count] != null) {
					staticItems[count].Setup(distinctItems[count].item, distinctItems[count].quantity);
				}
			}
			
			// For example, with 3 static slots and 5 distinct items the loop stops at 3, so the
			// grid gets items 3 and 4. With 4 slots and 2 items it stops at 2 and the grid is not
			// filled. A null slot still uses up its item, and that item is not shown.
			gridStartIndex = count;
		}
		
		// grid items
		if (Grid != null && gridStartIndex < distinctItems.Count) {
			List<ItemCounts> gridItems = distinctItems.GetRange(gridStartIndex, distinctItems.Count - gridStartIndex );
			
			Grid.KeepInvisible = true;
			Grid.GenerateAllCellsFromStart = true;
			Grid.Populate(
				(table, item, cellIndex) => {
					BundleItem pooledItem = table.GetPooledInstance<BundleItem>(itemPrefab);
					pooledItem.Setup(item.item, item.quantity);
					return pooledItem.gameObject;
				}, gridItems);
			Grid.Refresh();
		}

		portrait.SetTemplate(bundle);
		if (countdownContainer.Exists ()) {
			countdownContainer.SetActive(timeline != null && timeline.NextEvent != null);
		}
		if (countdown.Exists () && timeline != null && timeline.NextEvent != null) {
			countdown.SetTargetTime(timeline.NextEvent.Value);
			// Close is added to OnFinished, so the offer disappears when the timeline's next event
			// time is reached.
			countdown.OnFinished += Close;
		}

		this.bundle = bundle;
		if( bundle != null ) {
			Dialog.Title = Lang.Tran(bundle.bundleName);

			bundleName.Activate(Lang.Tran(bundle.bundleName));
			tipText.Activate(Lang.Tran(bundle.tipText));
			dividerText.Activate(Lang.Tran(bundle.dividerText));
			calloutText.Activate(Lang.Tran(bundle.calloutText));

			if (bundle.sku != null) {
				skuName.Activate(Lang.Tran(bundle.sku.name));

				if (BuyButton != null) {
					// The handler captures this call's bundle and timeline. With purchases allowed
					// it starts the purchase coroutine on the Session, which is separate from this
					// dialog.
					BuyButton.ResetOnClick(sym => {
						if (allowPurchases) {
							Session.Instance.StartCoroutine(WolfIAP.StartPurchaseTask(bundle, timeline, null, trafficSource));
						} else {
							Close();
						}

					});
					BuyButton.SetText(WolfIAP.GetPriceStr(bundle.sku));
				}
			}

			parameters["iap_bundle"] = bundle.id;
		}
		if (timeline != null) {
			parameters["iap_timeline"] = timeline.Template.id;
			Analytics.AddBundleParameters(parameters, timeline.Template, timeline.StepTemplate);
		}
		Analytics.TrackEvent("bundle.view", parameters);
	}

	/// <summary>
	/// Adds the bundle id, traffic source and timeline id to the base parameters, skipping empty
	/// strings, so close events carry the same context as the view.
	/// </summary>
	protected override void AddTrackingParameters(Dictionary<string,string> parameters) {
		base.AddTrackingParameters(parameters);

		if (bundle != null) {
			parameters["iap_bundle"] = bundle.id;
		}
		if (!string.IsNullOrEmpty(trafficSource)) {
			parameters["ig_traffic_source"] = trafficSource;
		}
		if (!string.IsNullOrEmpty(timelineId)) {
			parameters["iap_timeline"] = timelineId;
		}
	}

	public override void Close() {
		base.Close();
		TrackCloseEvent();
	}
	
	/// <summary>
	/// Merges only adjacent items whose serialized JSON is identical; equal items further apart
	/// stay separate entries. A chest reward counts its own quantity and any other reward counts
	/// one. For items A, A, B, A, where A is a chest of quantity 3, the result is A with 6, B with
	/// 1, A with 3.
	/// </summary>
	private static List<ItemCounts> MakeDistinctItems(InAppPurchaseBundle bundle) {
		List<ItemCounts> items = new List<ItemCounts>();
		// A null bundle has no items; Setup's later null check handles the rest.
		if (bundle == null) {
			return items;
		}

		String currentJson = null;	
		foreach (InAppPurchaseBundleItem item in bundle.items) {

			/// count how many of this item we have, store it and count it 
			int quantity = 1;
			if( item.reward != null ) {
				if( item.reward is ChestReward ) {
					quantity = ((ChestReward)item.reward).quantity;
				}
			}
			
			/// if the current item is the same as the previous item
			String itemJson = RakshaJson.Serialize(item);
			if (itemJson == currentJson) {
				items.Last().quantity += quantity;
			} else {
				items.Add(new ItemCounts { item = item, quantity = quantity });
			}
			currentJson = itemJson;
		}
		
		return items;
	}
}
