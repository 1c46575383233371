namespace com.torvinex.wolf.model {
	/// <summary>
	/// A player's or an alliance's flag: the sprites of its symbol and its background.
	/// </summary>
	public class FlagTO {
		public string symbol;
		public string background;
	}
}
