namespace com.torvinex.wolf.config {
	/// <summary>
	/// The workshop stage that leads to a troop level.
	/// </summary>
	public class TroopStage {
	}
}
