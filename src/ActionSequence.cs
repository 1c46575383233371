using System.Collections;
using com.torvinex.wolf.config;

/// <summary>
/// Runs actions in order as a coroutine on the session; Ended once all have run.
/// </summary>
public class ActionSequence {
	public bool Ended { get; private set; }

	public ActionSequence(BaseAction[] actions) {
		Session.Instance.StartCoroutine(Run(actions));
	}

	IEnumerator Run(BaseAction[] actions) {
		yield return Session.Instance.Actions.Run(actions);
		Ended = true;
	}
}
