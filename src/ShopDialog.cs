using com.torvinex.wolf.config;

/// <summary>
/// The shop, opened on one category.
/// </summary>
public class ShopDialog : BaseDialog {
	public ShopCategory Category { get; private set; }

	public static void ShowCategory(ShopCategory category) {
		Open<ShopDialog>().Category = category;
	}
}
