namespace com.torvinex.wolf.config {
	/// <summary>
	/// A step of an offer timeline.
	/// </summary>
	public class InAppPurchaseTimelineStep {
	}
}
