using System;
using System.Collections;
using System.IO;
using com.torvinex.wolf.config;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Loads the assets that the game config names, and scenes.
/// </summary>
public class ResourceLoader {
	public static ResourceLoader Instance { get; } = new ResourceLoader();

	public static Object Instantiate(Object original) {
		return Object.Instantiate(original);
	}

	public Object Load(UnityAsset asset) {
		return Resources.Load(asset.path);
	}

	/// <summary>
	/// The asset at its configured path, else the one of the same name without its folders.
	/// </summary>
	public GameObject LoadWithFallback(Func<GameConfig, UnityAsset> selector) {
		UnityAsset asset = selector(Config.Shared);
		return (GameObject) (Load(asset) ?? Resources.Load(Path.GetFileName(asset.path)));
	}

	// Loads the asset behind the loading screen and hands it on.
	public void LoadAsyncWithTransition(Func<GameConfig, UnityAsset> selector, Action<Object> onLoaded) {
		Session.Instance.StartCoroutine(LoadWithTransition(selector, onLoaded));
	}

	IEnumerator LoadWithTransition(Func<GameConfig, UnityAsset> selector, Action<Object> onLoaded) {
		Transition.Lock transition = Transition.Show(TransitionType.UiScene);
		yield return null;
		onLoaded(LoadWithFallback(selector));
		transition.Release();
	}

	public Coroutine LoadSceneAsync(string scene) {
		return Session.Instance.StartCoroutine(LoadScene(scene));
	}

	IEnumerator LoadScene(string scene) {
		yield return Application.LoadLevelAsync(scene);
	}
}
