namespace com.torvinex.wolf.model {
	/// <summary>
	/// Where the player is in an offer timeline: the step, its status and when it next changes (Unix seconds, 0 = never).
	/// </summary>
	public class TimelineStatusTO {
		public enum Status { InProgress, Completed }

		public string timelineId;
		public int step;
		public Status status;
		public long nextEventTime;
	}
}
