using UnityEngine;

/// <summary>
/// A tooltip with a title and a text, shown when its anchor is held.
/// </summary>
public class CustomTextTooltipAnchor : MonoBehaviour {
	public string Title { get; private set; }
	public string Text { get; private set; }

	public void Set(string title, string text) {
		Title = title;
		Text = text;
	}
}
