using System;

/// <summary>
/// Client features switched by the game config.
/// </summary>
public static class ClientFeatureFlags {
	public enum ClientFeatureType { DisableAlliances, PlayerProfileScreen }

	public static bool IsFeatureEnabled(ClientFeatureType type) {
		return Array.IndexOf(Config.Shared.clientFeatureFlags, type.ToString()) >= 0;
	}
}
