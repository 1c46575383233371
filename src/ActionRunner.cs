using System.Collections;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;
using UnityEngine;
using Logger = com.torvinex.logging.Logger;

/// <summary>
/// Runs actions of the game config, in order, as a coroutine on the session.
/// </summary>
public class ActionRunner {
	// The coroutine ends once every action has run.
	public Coroutine Run(BaseAction[] actions) {
		return Session.Instance.StartCoroutine(RunAll(actions));
	}

	IEnumerator RunAll(BaseAction[] actions) {
		foreach (BaseAction action in actions) {
			WorldWaitAction wait = action as WorldWaitAction;
			ShowReplayAction replay = action as ShowReplayAction;
			if (wait != null) {
				yield return new WaitForSeconds(wait.seconds);
				yield return Run(wait.actions);
			} else if (replay != null) {
				ShowReplay(replay.battle_id);
			} else {
				Logger.InfoCh("actions", "Skipping", action.GetType().Name, "(no runner for it)");
			}
		}
	}

	static void ShowReplay(string battleId) {
		BattleResultTO defence = UserProfile.Current.Records.GetDefence(battleId);
		if (defence == null) {
			BasicDialog.Show(Lang.Tran("replay-missing", "This replay is no longer available."));
		} else {
			comms.ReplayAttackCommand.StartUserBeingAttacked(defence);
		}
	}
}
