namespace com.torvinex.wolf.model {
	/// <summary>
	/// A base's layout as the server sends it; the world view reads it to build the base.
	/// </summary>
	public class LayoutTO {
	}
}
