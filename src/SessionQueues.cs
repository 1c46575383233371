using System;
using System.Collections.Generic;

/// <summary>
/// Work of the session waiting for a screen: canvas actions wait for the canvas HUD to show.
/// </summary>
public class SessionQueues {
	readonly Queue<Action<CanvasHud>> canvas = new Queue<Action<CanvasHud>>();

	public void QueueCanvas(Action<CanvasHud> action) {
		canvas.Enqueue(action);
	}

	// XP fly-ups wait in the canvas queue; this starts the next one now if the HUD shows.
	public void PopPlayerXPQueue() {
		if (CanvasHud.Current) {
			RunNext(CanvasHud.Current);
		}
	}

	internal void RunNext(CanvasHud hud) {
		if (canvas.Count > 0) {
			canvas.Dequeue()(hud);
		}
	}
}
