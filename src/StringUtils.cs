/// <summary>
/// Number formatting for display.
/// </summary>
public static class StringUtils {
	public static string Percent(float value) {
		return (int) System.Math.Round(value * 100f) + "%";
	}
}
