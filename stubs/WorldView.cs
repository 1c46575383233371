// Stand-in for the game's world renderer (WorldView): a view object for a world, ready the frame
// after it is made, with short arrival and departure waits.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorldView : MonoBehaviour {
	// Frames each bundle takes to load.
	const int BUNDLE_FRAMES = 4;
	const float SHUTTLE_SECONDS = 0.5f;

	GameObject background;
	bool ready;

	public static WorldView Current { get; private set; }

	public TileWorld World { get; private set; }
	public bool Visible { get; set; }
	public bool ShuttleShouldDepart { get; set; }
	// A sped-up battle goes back to its normal speed; battles here always run at it.
	public void RevertTickRate() {
	}

	public static void ClearCurrent() {
		Current = null;
	}

	// Makes the view of the primary world; IsReady once it has started.
	public static void LoadWorldView() {
		Current = new GameObject("WorldView").AddComponent<WorldView>();
		Current.World = TileWorld.Primary;
	}

	public static bool IsReady() {
		return Current && Current.ready;
	}

	// Loads one bundle per troop kind in the world, a few frames each, reporting overall and
	// per-bundle progress.
	public static IEnumerator PreLoadBundlesTask(TileWorld world, Action<float, float, string> progress) {
		List<string> bundles = new List<string>();
		foreach (WorldPlayerInfo player in new[] { world.Setup.Attacker, world.Setup.Defender }) {
			if (player != null) {
				foreach (string troop in player.Troops) {
					if (!bundles.Contains("troop_" + troop + ".assetbundle")) {
						bundles.Add("troop_" + troop + ".assetbundle");
					}
				}
			}
		}
		for (int i = 0; i < bundles.Count; i++) {
			for (int frame = 1; frame <= BUNDLE_FRAMES; frame++) {
				float section = (float) frame / BUNDLE_FRAMES;
				progress((i + section) / bundles.Count, section, bundles[i]);
				yield return null;
			}
		}
	}

	void Start() {
		background = new GameObject("WorldBackground");
		ready = true;
	}

	public void DestroyBackground() {
		Destroy(background);
	}

	public IEnumerator OnViewArrival(SceneFlightPlan plan) {
		yield return new WaitForSeconds(SHUTTLE_SECONDS);
	}

	// The shuttle leaves, when it should, and the view is hidden.
	public IEnumerator OnViewDeparture(SceneFlightPlan plan) {
		if (ShuttleShouldDepart) {
			yield return new WaitForSeconds(SHUTTLE_SECONDS);
		}
		Visible = false;
	}
}
