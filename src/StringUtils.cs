/// <summary>
/// Number formatting for display.
/// </summary>
public static class StringUtils {
	public static string Percent(float value) {
		return (int) System.Math.Round(value * 100f) + "%";
	}

	// Thousands separated by commas: 1234567 gives "1,234,567".
	public static string AddCommasToNumber(long number) {
		return number.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
	}
}
