namespace com.torvinex.wolf.model {
	/// <summary>
	/// A player's flag: the emblem sprite on it.
	/// </summary>
	public class FlagTO {
		public string emblem;
	}
}
