namespace com.torvinex.wolf.config {
	/// <summary>
	/// A category of the shop and the items it sells.
	/// </summary>
	public class ShopCategory {
		public string id;
		public string name;
		public ShopCategoryItem[] items = new ShopCategoryItem[0];
	}
}
