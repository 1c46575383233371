namespace com.torvinex.wolf.config {
	/// <summary>
	/// Rewards sold together under one SKU, with the texts of its offer.
	/// </summary>
	public class InAppPurchaseBundle {
		public string id;
		public string sku_id;
		public string bundleName;
		public string tipText;
		public string dividerText;
		public string calloutText;
		public InAppPurchaseBundleItem[] items = new InAppPurchaseBundleItem[0];
		public UnityAsset shopPrefab;

		public InAppPurchaseSku sku {
			get { return Config.Shared.GetInAppPurchaseSkuById(sku_id); }
		}
	}
}
