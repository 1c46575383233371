// Stand-in for NGUI's UITweener: plays from 0 to 1 over its duration in game time, then disables itself.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public float duration = 1f;
	float mFactor;

	public void ResetToBeginning() {
		mFactor = 0;
		Sample(0);
	}

	void Update() {
		mFactor = duration > 0 ? Math.Min(1f, mFactor + Time.deltaTime / duration) : 1f;
		Sample(mFactor);
		if (mFactor >= 1f) enabled = false;
	}

	protected abstract void Sample(float factor);
}
