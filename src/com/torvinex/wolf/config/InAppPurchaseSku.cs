namespace com.torvinex.wolf.config {
	/// <summary>
	/// A product sold in the store: its name, store id per platform, and the price shown when the store gives none.
	/// </summary>
	public class InAppPurchaseSku {
		public string id;
		public string name;
		public PlatformValue<string> googlePlaySku;
		public string price;
	}
}
