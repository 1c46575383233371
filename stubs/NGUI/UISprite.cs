// Stand-in for NGUI's UISprite: keeps its sprite name and fill amount (HOTween tweens "fillAmount" by name).
using UnityEngine;

public class UISprite : UIWidget {
	[SerializeField] string mSpriteName;
	[SerializeField] float mFillAmount = 1f;

	public string spriteName {
		get { return mSpriteName; }
		set { if (mSpriteName != value) { mSpriteName = value; mChanged = true; } }
	}

	public float fillAmount {
		get { return mFillAmount; }
		set { if (mFillAmount != value) { mFillAmount = value; mChanged = true; } }
	}
}
