using System;

// The kinds of contest.
public enum ContestType { ContestTypeUnknown }

/// <summary>
/// The contests the player is in, as their stages change.
/// </summary>
public class PlayerContests {
	public event Action<ContestType> StageChanged;
}
