using System;
using System.Collections;
using com.torvinex.wolf.config;
using UnityEngine;

/// <summary>
/// The space bridge, where chests are opened.
/// </summary>
public class SpaceBridgeDialog : BaseDialog {
	/// <summary>
	/// Loads the assets of the space bridge's bundle ahead of the dialog, reporting progress after each.
	/// </summary>
	public static Coroutine Preload(Action<float, float, string> progress) {
		return Session.Instance.StartCoroutine(PreloadTask(progress));
	}

	static IEnumerator PreloadTask(Action<float, float, string> progress) {
		UnityAsset[] assets = Array.FindAll(Config.Shared.unityAssets, a => a.bundle_id == "spacebridge");
		for (int i = 0; i < assets.Length; i++) {
			ResourceLoader.Instance.Load(assets[i]);
			progress((i + 1f) / assets.Length, 1f, Lang.Tran("loading-space-bridge", "Opening the space bridge"));
			yield return null;
		}
	}

	// The chests the player holds, waiting to be opened here.
	public static int GetNumChestsToShow() {
		return Session.Instance.Profile.Data.chests.Length;
	}

	// Opens the space bridge behind its loading screen.
	public static void Show() {
		Session.Instance.Scenes.ShowSpaceBridgeDialog();
	}

	public static void ShowChestShop() {
		ShopDialog.ShowCategory(ConfigUtils.GetChestShopCategory());
	}
}
