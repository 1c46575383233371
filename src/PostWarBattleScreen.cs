/*
 * Shows the post-battle war dialog with one of two translated messages, each filling its [Name]
 * placeholder with the defender's name from the world's setup.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The war's word after a battle: the enemy leader defeated, or the raid failed.
/// </summary>
public class PostWarBattleScreen : BaseDialog {
	public UILabel message;

	public static PostWarBattleScreen ShowLeaderDefeated(TileWorld world) {
		return Show(Lang.Tran("war-leader-defeated", Names(world), "You defeated [Name], the enemy leader!"));
	}

	public static PostWarBattleScreen ShowRaidFailed(TileWorld world) {
		return Show(Lang.Tran("war-raid-failed", Names(world), "Your raid on [Name] failed."));
	}

	static Dictionary<string, string> Names(TileWorld world) {
		return new Dictionary<string, string> { { "Name", world.Setup.Defender.Name } };
	}

	/// <summary>
	/// Sets the message on the dialog that Open returns and hands that dialog back to the caller.
	/// </summary>
	static PostWarBattleScreen Show(string text) {
		PostWarBattleScreen screen = Open<PostWarBattleScreen>();
		screen.message.text = text;
		return screen;
	}
}
