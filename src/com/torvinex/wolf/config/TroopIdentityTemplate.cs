namespace com.torvinex.wolf.config {
	/// <summary>
	/// Who a troop is, for grids that may not offer it.
	/// </summary>
	public class TroopIdentityTemplate {
	}
}
