namespace com.torvinex.wolf.config {
	/// <summary>
	/// A timeline step offering a bundle, shown in its own dialog prefab while in progress.
	/// </summary>
	public class InAppPurchaseTimelineStepBundle : InAppPurchaseTimelineStep {
		public string bundle_id;
		public UnityAsset inProgressDialog;

		public InAppPurchaseBundle bundle {
			get { return Config.Shared.GetInAppPurchaseBundleById(bundle_id); }
		}
	}
}
