/*
 * Shows one shop category as a pooled grid and rebuilds it on each Refresh. Refresh runs at Setup,
 * on timeline updates, on live config changes and when a cell raises OnRefresh. It filters the
 * category's items by visibility and IAP availability, adds live-config time-limited bundles,
 * moves locked buildings to the end and drops chests whose show requirements fail. It then groups
 * the items and picks a prefab for each cell. The static Open flag is set in Setup and cleared in
 * OnDestroy, where the event subscriptions are also removed.
 */
using com.torvinex.wolf.config;
using System;
using System.Collections.Generic;
using System.Linq;
using com.torvinex.wolf.liveconfig;
using com.torvinex.wolf.model;

public class ShopCategoryDialog : BaseDialog {

    /// <summary>
    /// Holds the items of one grid cell: a single item, or all group-flagged items when
    /// GroupItemPrefab is set.
    /// </summary>
    internal class ItemEntries
    {
        internal List<ShopCategoryItem> items = new List<ShopCategoryItem>();
    }


    public ShopCategoryDialogItem ItemPrefab;
    public ShopCategoryDialogItem GroupItemPrefab;
    public SAPooledUITable Grid;

    private ShopCategory category;

    private BaseDialog topDialog;
    private UserTimelines timelines;

    private UnityEngine.Coroutine liveUpdateCoroutine;

    /// <summary>
    /// Shared by all instances: any Setup sets it true and any OnDestroy sets it false.
    /// </summary>
    public static bool Open = false;

    public void Setup(BaseDialog topDialog, ShopCategory category) {
        this.topDialog = topDialog;
        this.category  = category;

        // Setup must run before Refresh can work, since Refresh reads category, and both
        // subscribed events call Refresh.
        timelines = Session.Instance.Profile.Timelines;
        timelines.Updated += Refresh;

        Config.LiveHandle.ConfigChanged += Refresh;

        Open = true;

        Refresh();
    }

    void OnDestroy() {
        if ( timelines != null ) {
            timelines.Updated -= Refresh;
        }
        Open = false;

        Config.LiveHandle.ConfigChanged -= Refresh;
    }

    public void Refresh() {
        // Unity's overloaded bool check is false once the component is destroyed, so late event
        // callbacks return here.
        if ( !this ) {
            return;
        }

        Dictionary<string, string> parameters = new Dictionary<string, string>() {
            { "app_funnel_page", "shop_category_" + category.id }
        };
        Analytics.TrackEvent("app.view", parameters);

        if ( Dialog ) {
            Dialog.Title = (category.name == null) ? category.id : Lang.Tran( category.name );
        }

        // Building items need a loaded building without the "hidden" tag. Bundle items need IAPs
        // enabled, a SKU and a non-empty Google Play SKU. Timeline items need an in-progress
        // timeline with a bundle. Items of none of these kinds stay enabled.
        List<ShopCategoryItem> filteredItems = ArrayUtils.FindAll(category.items, item => {
            bool enabled = true;
            if ( !string.IsNullOrEmpty(item.building_id) ) {
                enabled = item.building != null && !ArrayUtils.Contains(EntityTemplateCommonUtils.GetTags(item.building), "hidden");
            } else if ( !string.IsNullOrEmpty(item.inAppPurchaseBundle_id)) {
                enabled = !ConfigUtils.Resolve(Config.Shared.feature.disableIAPs, false) && item.inAppPurchaseBundle != null && item.inAppPurchaseBundle.sku != null && !string.IsNullOrEmpty(ConfigUtils.Resolve(item.inAppPurchaseBundle.sku.googlePlaySku, null));
            } else if ( !string.IsNullOrEmpty(item.inAppPurchaseTimeline_id) ) {
                UserTimeline timeline = Session.Instance.Profile.Timelines.GetTimelineById(item.inAppPurchaseTimeline_id);
                enabled = !ConfigUtils.Resolve(Config.Shared.feature.disableIAPs, false) && timeline != null && timeline.Bundle != null && timeline.StepStatus == TimelineStatusTO.Status.InProgress;
            }
            return enabled;
        }).ToList();

        // Live bundles are added only when the filtered list already has a bundle item,
        // time-limited bundles are enabled and IAPs are not disabled.
        if ( filteredItems.Any(item => item.inAppPurchaseBundle != null) && LiveConfigHandle.TimeLimitedBundlesEnabled && !ConfigUtils.Resolve(Config.Shared.feature.disableIAPs, false) ) {
            // add-in any bundles listed in the live config
            var newLiveBundles = Config.LiveHandle.GetBundlesToShow(Config.Shared, false);
            if ( newLiveBundles != null ) {
                // Live bundles go to the front, in the order the live config returns them.
                filteredItems.InsertRange(0, newLiveBundles.Select(b => new ShopCategoryItem {
                    timeLimitedBundleId = b.id,
                    debug = false
                    }
                ));
            }

            // The debug list is fetched with the DebugTimeLimitedBundles flag. Entries with an id
            // not already in the list are appended at the end and flagged debug.
            var debugBundles = Config.LiveHandle.GetBundlesToShow(Config.Shared, LiveConfigHandle.DebugTimeLimitedBundles);
            if ( debugBundles != null ) {
                foreach ( var bundle in debugBundles ) {
                    if ( !string.IsNullOrEmpty(bundle.id) ) {
                        if (filteredItems.Find( b => b.timeLimitedBundleId == bundle.id ) == null)
                        {
                            // if we don't have it in the list, then add it in, flagged as debug
                            filteredItems.Add(new ShopCategoryItem {
                            timeLimitedBundleId = bundle.id,
                            debug = true
                            });
                        }
                    }
                }
            }
        }

        UserProfile profile = Session.Instance.Profile;
        RequirementContext ctx = new RequirementContext( profile );

        //Reorder so that buildings that are locked go at the end of the list
        int numLockedBuildings = 0;
        // Walking backwards keeps RemoveAt(i) from shifting unvisited items. Each locked building
        // goes just before those already moved, so locked buildings keep their order at the end.
        // For [A, L1, B, L2] with L1 and L2 locked: at i=3, L2 is put back at index 3 and the
        // count becomes 1. At i=1, L1 is removed and inserted at 3-1=2, giving [A, B, L1, L2].
        for ( int i = filteredItems.Count - 1; i >= 0; i-- ) {
            ShopCategoryItem item = filteredItems[i];
            if (item.building != null) {
                ctx.Target = item.building;
                Requirements.EvalResult result = Requirements.EvalBuilding(ctx);

                // A building that fails only on cost stays in place; any other unmet requirement
                // counts as locked.
                if (result.Passed == false && result.IsCostRelatedRequirementOnly() == false) {
                    filteredItems.RemoveAt(i);
                    filteredItems.Insert(filteredItems.Count - numLockedBuildings, item);
                    numLockedBuildings++;
                }
            }

            // Chests whose show requirements fail are dropped; chests without requirements are
            // kept.
            if (item.chest != null) {
                var requirements = item.chest.showRequirements;
                if (requirements != null) {
                    var result = Requirements.Eval(requirements);
                    if (!result) {
                        filteredItems.RemoveAt(i);
                    }
                }
            }
        }

        List<ItemEntries> items = new List<ItemEntries>();
        ItemEntries groupEntry = null;
        for ( int i=0; i<filteredItems.Count; ++i ) {
            ShopCategoryItem item = filteredItems[i];
            // Group-flagged items share one cell, placed where the first of them appears. When
            // GroupItemPrefab is unset, each one gets its own cell.
            if ( this.GroupItemPrefab != null && item.group ) {
                if ( groupEntry == null ) {
                    groupEntry = new ItemEntries();
                    items.Add(groupEntry);
                }
                groupEntry.items.Add(item);
            } else {
                var itemInfo = new ItemEntries();
                itemInfo.items.Add(item);
                items.Add(itemInfo);
            }
        }

        if ( Grid != null ) {
            Grid.KeepInvisible = true;

            Grid.Populate( 
                (table, groupItem, cellIndex) => {
                    // A one-item cell uses ItemPrefab and a multi-item cell uses GroupItemPrefab.
                    // Only the first item decides the override below.
                    ShopCategoryDialogItem prefab = (groupItem.items.Count == 1) ? ItemPrefab : GroupItemPrefab;
                    ShopCategoryItem item = groupItem.items[0];

                    UnityEngine.GameObject overriddenPrefab = null;
                    // Time-limited bundles, timeline bundles and debug bundle items use a
                    // configured prefab, or the bundle's own shopPrefab, instead. That prefab must
                    // carry a ShopCategoryDialogItem to be used.
                    if (!string.IsNullOrEmpty(item.timeLimitedBundleId)) {
                        overriddenPrefab = ResourceLoader.Instance.Load(Config.UIConfig.timeLimitedBundleShopItem) as UnityEngine.GameObject;
                    } else {
                        UserTimeline timeline = Session.Instance.Profile.Timelines.GetTimelineById(item.inAppPurchaseTimeline_id);
                        if (timeline != null && timeline.Bundle != null) {
                            if (timeline.Bundle.shopPrefab != null) {
                                overriddenPrefab = (UnityEngine.GameObject)ResourceLoader.Instance.Load(timeline.Bundle.shopPrefab);
                            } else {
                                overriddenPrefab = ResourceLoader.Instance.Load(Config.UIConfig.timeLimitedBundleShopItem) as UnityEngine.GameObject;
                            }
                        } else if (item.debug && !string.IsNullOrEmpty(item.inAppPurchaseBundle_id)) {
                            // it is a debug bundle
                            overriddenPrefab = ResourceLoader.Instance.Load(Config.UIConfig.timeLimitedBundleShopItem) as UnityEngine.GameObject;
                        }
                    }

                    if (overriddenPrefab != null) {
                        prefab = overriddenPrefab.GetComponent<ShopCategoryDialogItem>();
                    }

                    var pooledInstance = table.GetPooledInstance<ShopCategoryDialogItem>( prefab );
					pooledInstance.Setup( topDialog, groupItem.items );
					// Pooled cells may be reused, so the handler is removed before it is added again.
					pooledInstance.OnRefresh -= Refresh;
					pooledInstance.OnRefresh += Refresh;
                    return pooledInstance.gameObject;
                }, items);
        }

        // Runs on every Refresh, so each rebuild pushes another context, and each one is removed
        // when the dialog closes.
        ApplyContext(category);
    }
    protected override bool TrackEventsAutomatically {
        get {
            return false;
        }
    }
    protected override string GetTrackingAppFunnelPage() {
        // Before Setup there is no category, so the page is reported as UNDETERMINED.
        return category == null ? "UNDETERMINED" : category.id;
    }
    
    /// <summary>
    /// Pushes an in-shop context naming this category and registers a Closed handler that removes
    /// that same context object.
    /// </summary>
    private void ApplyContext(ShopCategory category) {
        InShopContext context = new InShopContext(Config.Root) {
            inShopCategory_id = category.id
        };
        
        Session.Instance.Context.PushContext(context);
        
        Closed += (obj) => {
            Session.Instance.Context.RemoveContext(context);
        };
    }

    public ShopCategory GetCategory() {
        return category;
    }

    public override bool IsBlocking {
        get { return false; }
    }
}
