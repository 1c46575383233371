/*
 * Stones is value 0, the default that Resource leaves out when writing.
 */
namespace com.torvinex.wolf.config {
	public enum ResourceType {
		Stones, PlayerXp
	}
}
