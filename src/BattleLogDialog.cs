using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The log of battles; with details it tells the battle of the world being shown.
/// </summary>
public class BattleLogDialog : BaseDialog {
	public UILabel details;

	public static void Show(bool showDetails) {
		BattleLogDialog dialog = Open<BattleLogDialog>();
		WorldSetup battle = TileWorld.Primary == null ? null : TileWorld.Primary.Setup;
		bool shown = showDetails && battle != null && !battle.IsPeaceful;
		GameObjectUtils.SetActiveIfExists(dialog.details, shown);
		if (shown) {
			Dictionary<string, string> names = new Dictionary<string, string> { { "Attacker", battle.Attacker.Name }, { "Defender", battle.Defender.Name } };
			dialog.details.text = Lang.Tran("battle-log-details", names, "[Attacker] attacked [Defender]");
		}
	}
}
