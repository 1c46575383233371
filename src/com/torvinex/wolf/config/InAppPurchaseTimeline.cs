namespace com.torvinex.wolf.config {
	/// <summary>
	/// A sequence of offers that a player goes through.
	/// </summary>
	public class InAppPurchaseTimeline {
		public string id;
		public InAppPurchaseTimelineStepBundle[] steps = new InAppPurchaseTimelineStepBundle[0];
	}
}
