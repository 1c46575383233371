namespace com.torvinex.wolf.config {
	/// <summary>
	/// The UI prefabs that the game config names.
	/// </summary>
	public class UIConfig {
		public UnityAsset spaceBridgeDialog;
		public UnityAsset postBattle;
		public UnityAsset postBattleTroopView;
		public UnityAsset postBattleXPDialog;
	}
}
