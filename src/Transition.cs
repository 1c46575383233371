/*
 * Show makes one Transition object on its first call and keeps it across scene loads, and each
 * Show adds a Lock. Update then moves alpha and state frame by frame: toward 1 through FadingIn to
 * Shown while locks remain, and toward 0 through FadingOut to None once the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public enum TransitionType { Default, Wolf, UiScene }

public enum TranstionState { None, FadingIn, Shown, FadingOut }

/// <summary>
/// The loading screen. It fades in while any lock is held, shows a text and a progress bar, and
/// fades out once every lock is released.
/// </summary>
public class Transition : MonoBehaviour {
	const float FadeSeconds = 0.3f;

	static Transition instance;

	readonly List<Lock> locks = new List<Lock>();
	TranstionState state;
	float alpha;

	public static TransitionType Type { get; private set; }
	public static string Text { get; private set; }
	public static float Progress { get; private set; }

	public static TranstionState State {
		// Before the first Show there is no instance, so State is None and Transitioning is false.
		get { return instance ? instance.state : TranstionState.None; }
	}

	public static bool Transitioning {
		get { return State != TranstionState.None; }
	}

	public class Lock {
		public void Release() {
			if (instance) {
				instance.locks.Remove(this);
			}
		}
	}

	public static Lock Show(TransitionType type) {
		if (!instance) {
			instance = new GameObject("Transition").AddComponent<Transition>();
			DontDestroyOnLoad(instance.gameObject);
		}
		// Type, Text and Progress reset only when no transition is running; a Show during a fade
		// keeps them.
		if (instance.state == TranstionState.None) {
			Type = type;
			Text = string.Empty;
			Progress = 0f;
		}
		// A Show during FadingOut turns back to FadingIn from the current alpha, while Shown stays
		// Shown.
		if (instance.state != TranstionState.Shown) {
			instance.state = TranstionState.FadingIn;
		}
		Lock transitionLock = new Lock();
		instance.locks.Add(transitionLock);
		return transitionLock;
	}

	public static void ReleaseAllLocks() {
		if (instance) {
			instance.locks.Clear();
		}
	}

	public static void SetText(string text) {
		Text = text;
	}

	public static void SetProgress(float progress) {
		Progress = progress;
	}

	void Update() {
		if (locks.Count > 0 && state != TranstionState.Shown) {
			state = TranstionState.FadingIn;
			// With a frame time of 0.0167 s, alpha rises by about 0.056 a frame, so a fade from 0
			// to 1 takes 0.3 s, about 18 frames.
			alpha = System.Math.Min(1f, alpha + Time.deltaTime / FadeSeconds);
			if (alpha >= 1f) {
				state = TranstionState.Shown;
			}
		} else if (locks.Count == 0 && state != TranstionState.None) {
			state = TranstionState.FadingOut;
			alpha = System.Math.Max(0f, alpha - Time.deltaTime / FadeSeconds);
			if (alpha <= 0f) {
				state = TranstionState.None;
			}
		}
	}
}
