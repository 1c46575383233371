using com.torvinex.wolf.model;
using Logger = com.torvinex.logging.Logger;

namespace comms {
	/// <summary>
	/// Upgrades a troop to its next level at once, as the server applies it.
	/// </summary>
	public static class UpgradeTroopInstantCommand {
		public static void CreateAndEnqueue(TroopLevelTO troop) {
			Logger.InfoCh("comms", "Upgrading", troop.troopId, "to", TroopUtils.GetNextLevel(TroopUtils.GetTemplate(troop)).id);
			Session.Instance.Profile.Troops.FinishUpgrade(troop.troopId);
		}
	}
}
