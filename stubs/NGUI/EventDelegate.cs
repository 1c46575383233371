// Stand-in for NGUI's EventDelegate: a callback kept in a widget's event list.
using System.Collections.Generic;

public class EventDelegate {
	public delegate void Callback();

	readonly Callback mCallback;

	public EventDelegate(Callback callback) {
		mCallback = callback;
	}

	// Adds the callback unless the list has it already.
	public static EventDelegate Add(List<EventDelegate> list, Callback callback) {
		foreach (EventDelegate d in list) if (d.mCallback == callback) return d;
		EventDelegate n = new EventDelegate(callback);
		list.Add(n);
		return n;
	}

	public static void Execute(List<EventDelegate> list) {
		foreach (EventDelegate d in list.ToArray()) d.mCallback?.Invoke();
	}
}
