namespace com.torvinex.wolf.config {
	/// <summary>
	/// One item of a shop category.
	/// </summary>
	public class ShopCategoryItem {
		public ClientChestTemplate chest;
		public string itemId;
		// Above 0, the item is free and can be taken again this many hours after the last time.
		public uint scheduledCoolDownInHours;
	}
}
