namespace com.torvinex.wolf.config {
	/// <summary>
	/// One reward of a bundle.
	/// </summary>
	public class InAppPurchaseBundleItem {
		public BaseReward reward;
	}
}
