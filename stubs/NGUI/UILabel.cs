// Stand-in for NGUI's UILabel: keeps its text; laying it out sets the height to one font size per line.
using System;
using UnityEngine;

public class UILabel : UIWidget {
	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 16;
	[SerializeField] bool mEncoding = true;

	public string text {
		get { return mText; }
		// Laid out at once, as NGUI does for a label with a font.
		set { if (mText != value) { mText = value; ProcessText(); } }
	}

	public int fontSize {
		get { return mFontSize; }
	}

	// Whether [bbcode] marks in the text are read as formatting.
	public bool supportEncoding {
		get { return mEncoding; }
		set { if (mEncoding != value) { mEncoding = value; mChanged = true; } }
	}

	public void ProcessText() {
		mChanged = false;
		mHeight = Math.Max(1, (mText ?? "").Split('\n').Length) * mFontSize;
	}

	protected override void OnChanged() {
		ProcessText();
	}
}
