using System;
using UnityEngine;

/// <summary>
/// Shows the time left to a moment, counting down on game time; OnFinished fires once when it is reached.
/// </summary>
public class Countdown : MonoBehaviour {
	public UILabel label;

	public event Action OnFinished;

	double secondsLeft;
	float setAt;
	bool running;

	public void SetTargetTime(DateTime time) {
		secondsLeft = (time - ServerTime.Instance.GetCurrentTime()).TotalSeconds;
		setAt = Time.time;
		running = true;
		Show();
	}

	void Update() {
		if (running) {
			Show();
		}
	}

	void Show() {
		TimeSpan left = TimeSpan.FromSeconds(Math.Max(0, Math.Ceiling(secondsLeft - (Time.time - setAt))));
		label.text = left.ToString(@"d\d\ hh\:mm\:ss");
		if (left == TimeSpan.Zero) {
			running = false;
			if (OnFinished != null) {
				OnFinished();
			}
		}
	}
}
