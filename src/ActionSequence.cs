using System.Collections;
using com.torvinex.wolf.config;
using UnityEngine;
using Logger = com.torvinex.logging.Logger;

/// <summary>
/// Runs actions in order as a coroutine on the session; Ended once all have run.
/// </summary>
public class ActionSequence {
	public bool Ended { get; private set; }

	public ActionSequence(BaseAction[] actions) {
		Session.Instance.StartCoroutine(Run(actions));
	}

	IEnumerator Run(BaseAction[] actions) {
		yield return Session.Instance.StartCoroutine(RunActions(actions));
		Ended = true;
	}

	static IEnumerator RunActions(BaseAction[] actions) {
		foreach (BaseAction action in actions) {
			WorldWaitAction wait = action as WorldWaitAction;
			if (wait != null) {
				yield return new WaitForSeconds(wait.seconds);
				yield return Session.Instance.StartCoroutine(RunActions(wait.actions));
			} else {
				// Other kinds wait for the session's action runner.
				Logger.InfoCh("actions", "Nothing runs", action.GetType().Name, "yet");
			}
		}
	}
}
