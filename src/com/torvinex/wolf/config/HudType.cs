/*
 * NoHud is value 0, so an unset HudType means NoHud.
 */
namespace com.torvinex.wolf.config {
	public enum HudType {
		NoHud
	}
}
