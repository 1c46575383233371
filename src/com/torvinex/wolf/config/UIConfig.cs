/*
 * Holds the UI prefab references and the canvas HUD settings. Every field is a reference with no
 * initializer, so it stays null until set and readers must allow for null.
 */
namespace com.torvinex.wolf.config {
	/// <summary>
	/// The UI prefabs that the game config names.
	/// </summary>
	public class UIConfig {
		public UnityAsset spaceBridgeDialog;
		public UnityAsset timeLimitedBundleShopItem;
		public UnityAsset bundleDialog;
		public CanvasHudConfig canvasHudConfig;
		public UnityAsset playerProfileDialog;
		public UnityAsset recoveryCodeDialog;
		public UnityAsset settingsDialog;
		public UnityAsset customJapanFont;
		public UnityAsset postBattle;
		public UnityAsset postBattleTroopView;
		public UnityAsset postBattleXPDialog;
	}
}
