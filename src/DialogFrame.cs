using UnityEngine;

/// <summary>
/// The frame of a dialog, with its title.
/// </summary>
public class DialogFrame : MonoBehaviour {
	public UILabel title;

	public string Title {
		set { title.text = value; }
	}
}
