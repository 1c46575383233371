// Stand-in for NGUI's UIWidget: a widget's size and alpha; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected float mAlpha = 1f;
	protected bool mChanged = true;

	public int width {
		get { return mWidth; }
		set { if (mWidth != value) { mWidth = value; mChanged = true; } }
	}

	public int height {
		get { return mHeight; }
		set { if (mHeight != value) { mHeight = value; mChanged = true; } }
	}

	public float alpha {
		get { return mAlpha; }
		set { mAlpha = Clamp01(value); }
	}

	static float Clamp01(float v) {
		return v < 0 ? 0 : v > 1 ? 1 : v;
	}

	// Brings a changed widget up to date (a label lays out its text); also sent each frame.
	public void Update() {
		if (!mChanged) return;
		mChanged = false;
		OnChanged();
	}

	// A plain widget has no content to lay out.
	protected virtual void OnChanged() { }
}
