using com.torvinex.wolf.model;
using UnityEngine;

namespace comms {
	/// <summary>
	/// Plays back attacks on the player's base.
	/// </summary>
	public static class ReplayAttackCommand {
		// Travels to a replay of the defence, marking it replayed so it plays only once.
		public static Coroutine StartUserBeingAttacked(BattleResultTO result) {
			result.replayed = true;
			return Session.Instance.Scenes.GoToWorldSetup(new ReplayWorldSetup(result, new WorldPlayerInfo(UserProfile.Current)));
		}
	}
}
