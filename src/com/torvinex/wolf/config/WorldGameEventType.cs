/*
 * Init is value 0, the default for unset fields of this type.
 */
namespace com.torvinex.wolf.config {
	public enum WorldGameEventType {
		Init
	}
}
