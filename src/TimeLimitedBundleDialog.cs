using System.Collections.Generic;
using com.torvinex.wolf.config;

/// <summary>
/// The plain offer of a timeline step's bundle, for steps without a dialog of their own.
/// </summary>
public class TimeLimitedBundleDialog : BaseDialog {
	string trafficSource;

	public static void ShowInProgress(UserTimeline timeline, InAppPurchaseTimelineStepBundle step, string trafficSource) {
		TimeLimitedBundleDialog dialog = Open<TimeLimitedBundleDialog>();
		dialog.trafficSource = trafficSource;
		dialog.Dialog.Title = Lang.Tran(step.bundle.bundleName);
	}

	protected override void AddTrackingParameters(Dictionary<string, string> parameters) {
		base.AddTrackingParameters(parameters);
		parameters["ig_traffic_source"] = trafficSource;
	}
}
