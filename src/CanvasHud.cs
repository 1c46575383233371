using UnityEngine;

/// <summary>
/// The home world's HUD layer (the canvas), where the session's queued prompts show.
/// </summary>
public class CanvasHud : MonoBehaviour {
	void Update() {
		Session.Instance.Queues.Run(this);
	}
}
