namespace com.torvinex.wolf.config {
	/// <summary>
	/// Features the game config switches per platform.
	/// </summary>
	public class FeatureConfig {
		public PlatformValue<bool> disableIAPs;
	}
}
