using System;

/// <summary>
/// The outcome of a requirement check, handed to whoever acts on it.
/// </summary>
public class RequirementResult {
	public bool Success;

	public void Act(Action<RequirementResult> action) {
		action(this);
	}
}
