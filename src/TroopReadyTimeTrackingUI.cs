using UnityEngine;

/// <summary>
/// A label kept over a troop's model in the troop scene; it goes when the model or the scene's
/// camera does.
/// </summary>
public class TroopReadyTimeTrackingUI : MonoBehaviour {
	Troop3DContainer container;
	Camera sceneCamera;

	public void Setup(Troop3DContainer container, Camera camera) {
		this.container = container;
		sceneCamera = camera;
	}

	void LateUpdate() {
		if (!container || !sceneCamera) {
			Destroy(gameObject);
			return;
		}
		transform.localPosition = container.transform.localPosition;
	}
}
