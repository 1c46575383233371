/// <summary>
/// Fills widgets, hiding those left without content.
/// </summary>
public static class PopulateUtil {
	// Shows the text, or hides the label when there is none.
	public static void Activate(this UILabel label, string text) {
		if (!label) {
			return;
		}
		label.text = text ?? "";
		label.gameObject.SetActive(!string.IsNullOrEmpty(text));
	}
}
