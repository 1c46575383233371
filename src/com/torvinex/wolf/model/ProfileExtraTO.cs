namespace com.torvinex.wolf.model {
	/// <summary>
	/// Extra per-player state kept with the profile: the rate-game prompt's answers.
	/// </summary>
	public class ProfileExtraTO {
		// Unix seconds of the last "No, thanks!"; 0 when never dismissed.
		public long rateGameDismissedTime;
		public bool rateGameConfirmed;
	}
}
