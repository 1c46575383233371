using System.Collections.Generic;

/// <summary>
/// Errors waiting to be shown, oldest first.
/// </summary>
public class ErrorQueue {
	readonly Queue<ErrorIncident> incidents = new Queue<ErrorIncident>();

	public void Push(ErrorIncident incident) {
		incidents.Enqueue(incident);
	}

	public ErrorIncident Pop() {
		return incidents.Count > 0 ? incidents.Dequeue() : null;
	}
}
