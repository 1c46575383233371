using UnityEngine;

/// <summary>
/// The HUD over the home world: holds the player HUD and, while it shows, runs the session's canvas
/// queue, one action a frame.
/// </summary>
public class CanvasHud : MonoBehaviour {
	public PlayerHud PlayerHud;

	public static CanvasHud Current { get; private set; }

	// Shows the HUD on the world's view; it goes when the view goes.
	public static CanvasHud Show(WorldView view) {
		return NGUITools.AddChild(view.gameObject, (GameObject) Resources.Load("CanvasHud")).GetComponent<CanvasHud>();
	}

	void OnEnable() {
		Current = this;
	}

	void Update() {
		Session.Instance.Queues.Run(this);
	}
}
