using System;
using System.Collections.Generic;
using System.Linq;
using com.torvinex.wolf.model;

/// <summary>
/// The player's offer timelines; Updated fires when one of them moves on.
/// </summary>
public class UserTimelines {
	readonly List<UserTimeline> timelines;

	public event Action Updated;

	public UserTimelines(TimelineStatusTO[] statuses) {
		timelines = statuses.Select(s => new UserTimeline(this, s)).ToList();
	}

	public UserTimeline GetTimelineById(string id) {
		return timelines.Find(t => t.Id == id);
	}

	internal void RaiseUpdated() {
		if (Updated != null) {
			Updated();
		}
	}
}
