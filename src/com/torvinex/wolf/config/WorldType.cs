/*
 * Home is 0, the default; a null ContextTrigger.worldType matches every value.
 */
namespace com.torvinex.wolf.config {
	public enum WorldType {
		Home, Battle, Replay, Campaign
	}
}
