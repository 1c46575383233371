/*
 * Kinds of entity events; Killed is value 0, the default.
 */
namespace com.torvinex.wolf.config {
	public enum EntityEventType {
		Killed
	}
}
