using raksha;

namespace com.torvinex.wolf.config {
	/// <summary>
	/// The player is in a shop category.
	/// </summary>
	public class InShopContext : BaseContext {
		public string inShopCategory_id;

		public InShopContext(RakshaRoot root) {
		}
	}
}
