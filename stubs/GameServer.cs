// Stand-in for the game's server: a plain local HTTP server on 127.0.0.1 that keeps players by
// their credentials (cinta) in a small JSON data file. It answers login with the player's profile,
// making a new player from the file's "newPlayer" profile for unknown credentials, account
// recovery by the player's recovery code, a player's profile by their public id (clide), the
// answer to a player's request to join an alliance, recorded on the request, and a report on a
// player, recorded on the reported player.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

public class GameServer : IDisposable {
	readonly HttpListener listener = new HttpListener();
	readonly string dataFile;
	readonly JsonObject data;

	public string Url { get; private set; }

	// Serves on the given port, or on a free one for port 0.
	public GameServer(string dataFile, int port) {
		this.dataFile = dataFile;
		data = JsonNode.Parse(File.ReadAllText(dataFile)).AsObject();
		if (port == 0) {
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint) probe.LocalEndpoint).Port;
			probe.Stop();
		}
		Url = "http://127.0.0.1:" + port;
		listener.Prefixes.Add(Url + "/");
		listener.Start();
		Task.Run(Serve);
	}

	async Task Serve() {
		while (listener.IsListening) {
			HttpListenerContext context;
			try {
				context = await listener.GetContextAsync();
			} catch (Exception) {
				return;
			}
			string answer;
			lock (data) {
				answer = Answer(context.Request.Url.AbsolutePath, context.Request.QueryString);
			}
			byte[] body = Encoding.UTF8.GetBytes(answer ?? "{}");
			context.Response.StatusCode = answer == null ? 404 : 200;
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	string Answer(string path, System.Collections.Specialized.NameValueCollection query) {
		JsonArray players = data["players"].AsArray();
		switch (path) {
			case "/login":
				JsonNode player = Find(players, "cinta", query["cinta"]);
				if (player == null) {
					JsonNode profile = data["newPlayer"].DeepClone();
					profile["name"] = "Player " + (players.Count + 1);
					profile["clide"] = "p" + (players.Count + 1);
					player = new JsonObject { ["cinta"] = Guid.NewGuid().ToString("N"), ["recoveryCode"] = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper(), ["profile"] = profile };
					players.Add(player);
					File.WriteAllText(dataFile, data.ToJsonString());
				}
				JsonNode answer = player["profile"].DeepClone();
				answer["serverTime"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				return new JsonObject { ["cinta"] = player["cinta"].GetValue<string>(), ["profile"] = answer }.ToJsonString();
			case "/recover":
				JsonNode recovered = Find(players, "recoveryCode", query["code"]);
				return recovered == null ? "{}" : new JsonObject { ["cinta"] = recovered["cinta"].GetValue<string>() }.ToJsonString();
			case "/player":
				return ByClide(players, query["clide"])?["profile"].ToJsonString();
			case "/approveMembership":
				JsonNode request = ByClide(players, query["clide"])?["profile"]["membershipRequest"];
				if (request == null) {
					return null;
				}
				request["status"] = query["approve"] == "1" ? "Approved" : "Declined";
				request["comment"] = query["message"];
				File.WriteAllText(dataFile, data.ToJsonString());
				return request.ToJsonString();
			case "/report":
				JsonNode reported = ByClide(players, query["clide"]);
				if (reported == null) {
					return null;
				}
				JsonObject report = new JsonObject();
				if (!string.IsNullOrEmpty(query["message"])) {
					report["message"] = query["message"];
				}
				if (reported["profile"]["reports"] == null) {
					reported["profile"]["reports"] = new JsonArray();
				}
				reported["profile"]["reports"].AsArray().Add(report);
				File.WriteAllText(dataFile, data.ToJsonString());
				return report.ToJsonString();
		}
		return null;
	}

	static JsonNode Find(JsonArray players, string key, string value) {
		foreach (JsonNode player in players) {
			if (!string.IsNullOrEmpty(value) && player[key].GetValue<string>() == value) {
				return player;
			}
		}
		return null;
	}

	static JsonNode ByClide(JsonArray players, string clide) {
		foreach (JsonNode player in players) {
			if ((string) player["profile"]["clide"] == clide) {
				return player;
			}
		}
		return null;
	}

	public void Dispose() {
		listener.Close();
	}
}
