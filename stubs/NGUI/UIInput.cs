// Stand-in for NGUI's UIInput: a text field's value, cut to characterLimit when set.
using UnityEngine;

public class UIInput : MonoBehaviour {
	public int characterLimit = 0;
	[SerializeField] string mValue = "";

	public string value {
		get { return mValue; }
		set {
			string v = value ?? "";
			mValue = characterLimit > 0 && v.Length > characterLimit ? v.Substring(0, characterLimit) : v;
		}
	}
}
