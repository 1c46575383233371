using System;
using System.Linq;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;

/// <summary>
/// Starts the game the way the engine would. Arguments: the scene (Main or OfflineLogin), then
/// "battle" for OfflineLogin's battle against the player's own base, "online" to play against the
/// game server stand-in started in this process, device settings as Key=Value, and taps as
/// Type.Method or Type.Method:argument, made in order after the loading.
/// "message" or "request" shows a chat row after the loading (see ShowChatRow).
/// </summary>
public static class Program {
	public static void Main(string[] args) {
		Host host = new Host(Console.WriteLine);
		if (args.Contains("online")) {
			host.StartServer();
		}
		foreach (string setting in args.Skip(1).Where(a => a.Contains('='))) {
			host.Set(setting);
		}
		host.Start(args.Length > 0 ? args[0] : "Main", args.Contains("battle"));
		if (args.Contains("message") || args.Contains("request")) {
			ShowChatRow(host, args.Contains("message"));
		}
		Console.Write(host.Screen());
		foreach (string tap in args.Skip(1).Where(a => a.Contains('.') && !a.Contains('='))) {
			host.Tap(tap);
			Console.Write(host.Screen());
		}
	}

	// The chat list's part: a row made from its placeholder and filled with an entry as the server
	// sends it, a report with its replay or Nova's request to join the alliance.
	static void ShowChatRow(Host host, bool message) {
		long now = DateUtils.DateTimeToUnixTimeStamp(ServerTime.Instance.GetCurrentTime());
		if (message) {
			host.AddRow<ChatMessageItem>().Populate(new ChatNotification(new NotificationTO { time = now - 300, senderName = "Base report",
				message = "[b]Raider[/b] attacked your base", actions = new BaseAction[] { new ShowReplayAction { battle_id = "d1" } } }));
		} else {
			AllianceMembershipRequestTO request = new AllianceMembershipRequestTO { clide = "p2", playerName = "Nova" };
			host.AddRow<ChatAllianceRequestItem>().Set(new AllianceMembershipNotification(new NotificationTO { time = now - 7200, message = "Please let me join", membership = request }));
		}
		host.RunUntilSettled();
	}
}
