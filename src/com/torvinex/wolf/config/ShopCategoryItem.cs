namespace com.torvinex.wolf.config {
	/// <summary>
	/// One item of a shop category.
	/// </summary>
	public class ShopCategoryItem {
		public ClientChestTemplate chest;
		public string building_id;
		public string inAppPurchaseBundle_id;
		public string inAppPurchaseTimeline_id;
		// Set for the live config's time-limited bundles, which the shop adds itself.
		public string timeLimitedBundleId;
		public bool debug;
		// Grouped items of a category share one entry.
		public bool group;

		public BuildingTemplate building {
			get { return Config.Shared.GetBuildingById(building_id); }
		}

		public InAppPurchaseBundle inAppPurchaseBundle {
			get { return Config.Shared.GetInAppPurchaseBundleById(inAppPurchaseBundle_id); }
		}
		public string itemId;
		// Above 0, the item is free and can be taken again this many hours after the last time.
		public uint scheduledCoolDownInHours;
	}
}
