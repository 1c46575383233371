using com.torvinex.wolf.config;
using com.torvinex.wolf.model;
using Logger = com.torvinex.logging.Logger;

namespace comms {
	/// <summary>
	/// Upgrades a troop to its next level at once, as the server applies it.
	/// </summary>
	public static class UpgradeTroopInstantCommand {
		public static void CreateAndEnqueue(TroopLevelTO troop) {
			TroopTemplate next = TroopUtils.GetNextLevel(TroopUtils.GetTemplate(troop));
			Logger.InfoCh("comms", "Upgrading", troop.troopId, "to", next.id);
			troop.troopId = next.id;
		}
	}
}
