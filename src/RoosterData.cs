using UnityEngine;

/// <summary>
/// Which of the player's troops have been seen, for the badges of new troops; kept on the device.
/// </summary>
public class RoosterData {
	public void SetTroopViewed(string troopUpgradePathId, bool viewed) {
		PlayerPrefs.SetInt("troop-viewed-" + troopUpgradePathId, viewed ? 1 : 0);
	}
}
