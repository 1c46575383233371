/// <summary>
/// Fills widgets that a prefab may leave out.
/// </summary>
public static class PopulateUtil {
	public static void Populate(this UILabel label, string text) {
		if (label) {
			label.text = text;
		}
	}
}
