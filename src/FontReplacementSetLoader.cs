using System;
using System.Collections;
using com.torvinex.wolf.config;
using UnityEngine;

/// <summary>
/// Loads a font asset (a frame later, as a bundle would come), makes it the replacement set and
/// calls back.
/// </summary>
public class FontReplacementSetLoader : MonoBehaviour {
	public void Load(UnityAsset font, Action onLoaded) {
		StartCoroutine(LoadTask(font, onLoaded));
	}

	IEnumerator LoadTask(UnityAsset font, Action onLoaded) {
		yield return null;
		FontReplacementSet.Use(ResourceLoader.Instance.Load(font));
		onLoaded();
	}
}
