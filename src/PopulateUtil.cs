public static class PopulateUtil {
	public static void Populate(this UILabel label, string text) {
		if (label) {
			label.text = text;
		}
	}
}
