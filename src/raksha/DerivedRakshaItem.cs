namespace raksha {
	/// <summary>
	/// Marks a record root whose subtype is picked on read by its static ReadAndCreate.
	/// </summary>
	public interface DerivedRakshaItem {
	}
}
