using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The troop scene behind troop dialogs: a row of troop models and the camera that shows them.
/// </summary>
public class TroopSelectView : DialogBackgroundSceneView<TroopSelectView> {
	[SerializeField] private Troop3DContainer[] containers;
	[SerializeField] private Camera sceneCamera;

	// Shows the first count models and hides the rest.
	public void SetUp(int count) {
		for (int i = 0; i < containers.Length; i++) {
			containers[i].gameObject.SetActive(i < count);
		}
	}

	public List<Troop3DContainer> GetActiveTroopContainers() {
		return new List<Troop3DContainer>(containers).FindAll(c => c.gameObject.activeSelf);
	}

	public Camera GetCamera() {
		return sceneCamera;
	}
}
