/// <summary>
/// Endpoints of this build. The telemetry endpoint is set through the environment; empty sends none.
/// </summary>
public static class Constants {
	public static string TELEMETRY_END_POINT = System.Environment.GetEnvironmentVariable("TELEMETRY_END_POINT") ?? string.Empty;
}
