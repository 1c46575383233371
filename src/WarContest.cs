using UnityEngine;

/// <summary>
/// The alliance war contest.
/// </summary>
public class WarContest {
	/// <summary>
	/// Opens the raid map; none for a player outside an alliance.
	/// </summary>
	public GameObject ShowMainDialog() {
		if (Session.Instance.MyAlliance == null) {
			return null;
		}
		return RootUI.AddDialogPrefab((GameObject) Resources.Load("AllianceLeagueRaidDialog"));
	}
}
