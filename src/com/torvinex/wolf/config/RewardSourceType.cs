/*
 * UnknownRewardSourceType is value 0, the enum's default.
 */
namespace com.torvinex.wolf.config {
	public enum RewardSourceType {
		UnknownRewardSourceType
	}
}
