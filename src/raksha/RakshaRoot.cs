namespace raksha {
	/// <summary>
	/// The database a set of records belongs to; RakshaItem.GetDb returns it.
	/// </summary>
	public class RakshaRoot {
	}
}
