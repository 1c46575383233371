/// <summary>
/// Fills widgets that a prefab may leave out, hiding those left without content.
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

	public static void Populate(this UILabel label, string text) {
		if (label) {
			label.text = text;
		}
	}
}
