/*
 * Wraps one server-sent timeline status and resolves it against the shared config. The status's
 * timeline id selects the template, and its step index selects the current step, whose bundle is
 * exposed when it is a bundle step. StepPurchased changes that same status object in place and
 * then notifies the owner.
 */
using System;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;

/// <summary>
/// One of the player's offer timelines: its config, the current step and its status.
/// </summary>
public class UserTimeline {
	readonly UserTimelines owner;
	readonly TimelineStatusTO status;

	public UserTimeline(UserTimelines owner, TimelineStatusTO status) {
		this.owner = owner;
		this.status = status;
	}

	public string Id {
		get { return status.timelineId; }
	}

	public TimelineStatusTO.Status StepStatus {
		get { return status.status; }
	}

	public InAppPurchaseTimeline Template {
		get { return Config.Shared.GetInAppPurchaseTimelineById(status.timelineId); }
	}

	public InAppPurchaseTimelineStep StepTemplate {
		// Yields null when no template matches the id or the index is past the end, e.g. step 3 of
		// a three-step template.
		get { return Template != null && status.step < Template.steps.Length ? Template.steps[status.step] : null; }
	}

	public InAppPurchaseBundle Bundle {
		get {
			InAppPurchaseTimelineStepBundle step = StepTemplate as InAppPurchaseTimelineStepBundle;
			// Steps of any other kind have no bundle, so this yields null.
			return step == null ? null : step.bundle;
		}
	}

	public DateTime? NextEvent {
		// A value of zero or less means nothing is scheduled; a positive value is read as Unix
		// seconds.
		get { return status.nextEventTime > 0 ? DateUtils.UnixTimeStampToDateTime(status.nextEventTime) : null; }
	}

	// The step's bundle was bought: the timeline completes.
	internal void StepPurchased() {
		status.status = TimelineStatusTO.Status.Completed;
		// Clearing the time makes NextEvent null for a completed timeline.
		status.nextEventTime = 0;
		// Listeners are notified only after both fields change, so they read the finished state.
		owner.RaiseUpdated();
	}
}
