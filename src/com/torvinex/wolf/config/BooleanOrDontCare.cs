/*
 * An enum whose single value, DontCare, is 0 and the default.
 */
namespace com.torvinex.wolf.config {
	public enum BooleanOrDontCare {
		DontCare
	}
}
