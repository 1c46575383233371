using System;
using System.Linq;

/// <summary>
/// Starts the game the way the engine would. Arguments: the scene (Main or OfflineLogin), then
/// "battle" for OfflineLogin's battle against the player's own base, device settings as
/// Key=Value, and taps as Type.Method or Type.Method:argument, made in order after the loading.
/// </summary>
public static class Program {
	public static void Main(string[] args) {
		Host host = new Host(Console.WriteLine);
		foreach (string setting in args.Skip(1).Where(a => a.Contains('='))) {
			host.Set(setting);
		}
		host.Start(args.Length > 0 ? args[0] : "Main", args.Contains("battle"));
		Console.Write(host.Screen());
		foreach (string tap in args.Skip(1).Where(a => a.Contains('.') && !a.Contains('='))) {
			host.Tap(tap);
			Console.Write(host.Screen());
		}
	}
}
