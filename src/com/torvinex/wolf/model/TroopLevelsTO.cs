namespace com.torvinex.wolf.model {
	/// <summary>
	/// A player's troop levels as sent along with a battle.
	/// </summary>
	public class TroopLevelsTO {
		public TroopLevelTO[] troops = new TroopLevelTO[0];
	}
}
