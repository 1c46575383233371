using System;
using UnityEngine;

namespace comms {
	/// <summary>
	/// Fetches other players from the server.
	/// </summary>
	public static class GetPlayerCommand {
		// Fetches the player and travels to their base.
		public static void StartVisitCoroutine(string clide) {
			Fetch(clide, player => Session.Instance.Scenes.GoToWorldSetup(new HomeWorldSetup(new WorldPlayerInfo(player))));
		}

		// Fetches the player and hands on their profile.
		public static void Fetch(string clide, Action<UserProfile> onPlayer) {
			Session.Instance.StartCoroutine(Session.Instance.Network.Get("/player?clide=" + WWW.EscapeURL(clide), profile => {
				if (profile == null) {
					BasicDialog.Show(Lang.Tran("error-comms", "The game server did not answer"));
					return;
				}
				onPlayer(UserProfile.FromJson(profile));
			}));
		}
	}
}
