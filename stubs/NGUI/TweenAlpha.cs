// Stand-in for NGUI's TweenAlpha: fades the widget on its object from one alpha to another.
using UnityEngine;

public class TweenAlpha : UITweener {
	public float from = 1f;
	public float to = 1f;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha) {
		TweenAlpha t = go.AddMissingComponent<TweenAlpha>();
		UIWidget w = go.GetComponent<UIWidget>();
		t.from = w ? w.alpha : 1f;
		t.to = alpha;
		t.duration = duration;
		t.ResetToBeginning();
		t.enabled = true;
		return t;
	}

	protected override void Sample(float factor) {
		UIWidget w = GetComponent<UIWidget>();
		if (w) w.alpha = from + (to - from) * factor;
	}
}
