using com.torvinex.wolf.config;

/// <summary>
/// The shop, opened on one category, whose list closes with it.
/// </summary>
public class ShopDialog : BaseDialog {
	ShopCategoryDialog categoryDialog;

	public static void ShowCategory(ShopCategory category) {
		ShopDialog shop = Open<ShopDialog>();
		shop.categoryDialog = Open<ShopCategoryDialog>();
		shop.categoryDialog.Setup(shop, category);
	}

	public override void Close() {
		if (categoryDialog) {
			categoryDialog.Close();
		}
		base.Close();
	}
}
