using System.Collections.Generic;
using com.torvinex.wolf.model;
using UnityEngine;

/// <summary>
/// The alliance war contest.
/// </summary>
public class WarContest {
	// The war as the contest last told it: each alliance's progress and each player's strikes left.
	public List<AllianceWarProgress> Alliances { get; } = new List<AllianceWarProgress>();
	public Dictionary<string, int> StrikesRemaining { get; } = new Dictionary<string, int>();

	public AllianceWarProgress GetProgressOfAlliance(string allianceId) {
		return Alliances.Find(p => p.allianceId == allianceId);
	}

	// The progress of the player's own alliance; null outside an alliance or while it is in no war.
	public AllianceWarProgress MyProgress {
		get { return Session.Instance.MyAlliance == null ? null : GetProgressOfAlliance(Session.Instance.MyAlliance.Id); }
	}

	// The war as the player's profile brings it.
	public void Populate(ProfileTO data) {
		if (data.war != null) {
			Alliances.Add(data.war);
		}
		foreach (KeyValuePair<string, int> strikes in data.warStrikes) {
			StrikesRemaining[strikes.Key] = strikes.Value;
		}
	}

	public int GetNumberOfStrikesRemainingForPlayer(string clide) {
		int strikes;
		StrikesRemaining.TryGetValue(clide, out strikes);
		return strikes;
	}

	/// <summary>
	/// Opens the raid map; none for a player outside an alliance, or whose alliance is in no war.
	/// </summary>
	public GameObject ShowMainDialog() {
		if (MyProgress == null) {
			return null;
		}
		return RootUI.AddDialogPrefab((GameObject) Resources.Load("AllianceLeagueRaidDialog"));
	}
}
