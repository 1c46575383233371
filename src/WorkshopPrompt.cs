using System.Collections.Generic;
using com.torvinex.wolf.config;

/// <summary>
/// Suggests taking a troop to the workshop for its next staged level.
/// </summary>
public static class WorkshopPrompt {
	// Queues the prompt for the canvas unless the workshop is busy with a stage; says whether it did.
	public static bool ConsiderShowing(TroopTemplate template) {
		if (Session.Instance.Profile.Troops.Troops.Exists(t => t.upgradeStageStartTime != 0)) {
			return false;
		}
		Dictionary<string, string> names = new Dictionary<string, string> { { "Troop", template.troopUpgradePath_id } };
		Session.Instance.Queues.QueueCanvasUnique(hud => BasicDialog.Show(Lang.Tran("workshop-prompt", names, "Your [Troop] is ready for the workshop!")));
		return true;
	}
}
