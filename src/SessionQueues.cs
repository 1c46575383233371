using System;
using System.Collections.Generic;

/// <summary>
/// What the session holds until the player is back home: actions for outside battle, and prompts
/// for the canvas HUD, shown one at a time while no dialog is open.
/// </summary>
public class SessionQueues {
	readonly List<Action<CanvasHud>> canvas = new List<Action<CanvasHud>>();
	readonly List<KeyValuePair<Action, Func<bool>>> nonBattle = new List<KeyValuePair<Action, Func<bool>>>();

	public void QueueCanvas(Action<CanvasHud> action) {
		canvas.Add(action);
	}

	// Not queued again while the same action waits.
	public void QueueCanvasUnique(Action<CanvasHud> action) {
		if (!canvas.Contains(action)) {
			canvas.Add(action);
		}
	}

	// The condition, when given, must still hold when the action's turn comes.
	public void QueueNonBattle(Action action, Func<bool> condition) {
		nonBattle.Add(new KeyValuePair<Action, Func<bool>>(action, condition));
	}

	// XP fly-ups wait in the canvas queue; this starts the next one now if the HUD shows.
	public void PopPlayerXPQueue() {
		if (CanvasHud.Current) {
			RunCanvas(CanvasHud.Current);
		}
	}

	// Run by the home HUD each frame once travel is over.
	public void Run(CanvasHud hud) {
		if (Session.Instance.Scenes.Travelling) {
			return;
		}
		foreach (KeyValuePair<Action, Func<bool>> queued in nonBattle.ToArray()) {
			nonBattle.Remove(queued);
			if (queued.Value == null || queued.Value()) {
				queued.Key();
			}
		}
		if (RootUI.Instance.Dialogs.Count == 0) {
			RunCanvas(hud);
		}
	}

	void RunCanvas(CanvasHud hud) {
		if (canvas.Count > 0) {
			Action<CanvasHud> action = canvas[0];
			canvas.RemoveAt(0);
			action(hud);
		}
	}
}
