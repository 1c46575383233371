namespace com.torvinex.wolf.config {
	/// <summary>
	/// One item of a shop category.
	/// </summary>
	public class ShopCategoryItem {
		public ClientChestTemplate chest;
	}
}
