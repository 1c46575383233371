using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;
using UnityEngine;
using Xunit;

namespace Tests {
	// A stand-in game server for these tests: a new player at login, Ada for code ABC-123.
	sealed class TestServer : IDisposable {
		readonly HttpListener listener = new HttpListener();
		public readonly List<string> Codes = new List<string>();
		public readonly string Url;

		public TestServer() {
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Url = "http://127.0.0.1:" + ((IPEndPoint) probe.LocalEndpoint).Port;
			probe.Stop();
			listener.Prefixes.Add(Url + "/");
			listener.Start();
			Task.Run(Serve);
		}

		async Task Serve() {
			while (true) {
				HttpListenerContext c = await listener.GetContextAsync();
				string cinta = c.Request.QueryString["cinta"], code = c.Request.QueryString["code"], answer;
				if (code != null) {
					Codes.Add(code);
					answer = code == "ABC-123" ? "{\"cinta\":\"c-ada\"}" : "{}";
				} else {
					cinta = cinta == "" ? "c-new" : cinta;
					answer = "{\"cinta\":\"" + cinta + "\",\"profile\":{\"name\":\"" + (cinta == "c-ada" ? "Ada" : "Newbie") +
						"\",\"faction\":\"autobots\",\"allianceId\":\"a1\",\"allianceName\":\"Iron Legion\",\"resources\":{\"PlayerXp\":50}}}";
				}
				byte[] body = Encoding.UTF8.GetBytes(answer);
				c.Response.OutputStream.Write(body, 0, body.Length);
				c.Response.Close();
			}
		}

		public void Dispose() {
			listener.Close();
		}
	}

	public class HudTests {
		Host host;

		Host Start(params string[] settings) {
			host = new Host(s => {});
			foreach (string setting in settings) {
				host.Set(setting);
			}
			host.Start("Main", false);
			return host;
		}

		T Open<T>() where T : BaseDialog {
			return RootUI.Instance.Dialogs.OfType<T>().Single();
		}

		static PlayerResources Resources {
			get { return Session.Instance.Profile.Resources; }
		}

		[Fact]
		public void HudFollowsNameAndXpFlyUp() {
			Start("MockedComms=1");
			Assert.Contains("hud [villageName: Commander] [level: 12] [label: Your daily reward is waiting] [tooltip: PLAYER XP: 1200 / 1300]", host.Screen());
			Session.Instance.Profile.Rename("Wolfie");
			Resources.Add(ResourceType.PlayerXp, 150, new EntityBuilding());
			Engine.Frame();
			Engine.Frame();
			Assert.Equal("+150", UnityEngine.Object.FindObjectsOfType<XpEarnedOverlay>().Last().amountLabel.text);
			Assert.Contains("[villageName: Wolfie] [level: 12]", host.Screen());
			host.RunUntilSettled();
			Assert.Contains("[level: 13] [label: Your daily reward is waiting] [tooltip: PLAYER XP: 1350 / 1600]", host.Screen());
		}

		[Fact]
		public void LevelUpEffectOnlyOnRealChange() {
			Start("MockedComms=1");
			GameObject effect = ((List<GameObject>) typeof(PlayerHud).GetField("levelUpObjects", BindingFlags.NonPublic | BindingFlags.Instance)
				.GetValue(CanvasHud.Current.PlayerHud)).Single();
			Resources.Add(ResourceType.PlayerXp, 50, null);
			Assert.False(effect.activeSelf);
			Resources.Add(ResourceType.PlayerXp, 100, null);
			Assert.True(effect.activeSelf);
			host.RunUntilSettled();
			Assert.Contains("[level: 13]", host.Screen());
		}

		[Fact]
		public void EscapeIgnoredWhileDialogOpenOrTravelling() {
			Start("MockedComms=1");
			AvatarDialog.ShowAvatarOrLegacyFlagCreator();
			Input.PressKey(KeyCode.Escape);
			Engine.Frame();
			Open<AvatarDialog>().Close();
			Transition.Lock travel = Transition.Show(TransitionType.Default);
			Input.PressKey(KeyCode.Escape);
			Engine.Frame();
			Assert.Empty(RootUI.Instance.Dialogs);
			travel.Release();
			host.RunUntilSettled();
			Input.PressKey(KeyCode.Escape);
			Engine.Frame();
			Assert.Equal("Do you really want to quit now?", Open<BasicDialog>().message.text);
		}

		[Fact]
		public void PlayerIconOpensProfileRows() {
			Start("MockedComms=1");
			host.Tap("PlayerHud.PlayerIconClicked");
			string profile = host.Screen();
			Assert.Contains("[nameLabel: Player Level] [dataLabel: 12] [nameLabel: Current XP] [dataLabel: 1,200] [nameLabel: HQ Level] [dataLabel: 4]", profile);
			Assert.Contains("[nameLabel: Battles Won] [dataLabel: 1,234] [Header: Commander]", profile);
		}

		[Fact]
		public void ProfileCountsAvailableAndLockedTroops() {
			Start("MockedComms=1");
			TroopLevelTO ironhide = new TroopLevelTO { troopId = "ironhide_1", sparks = 4 };
			Session.Instance.Profile.Troops.Troops.Add(ironhide);
			host.Tap("PlayerHud.PlayerIconClicked");
			Assert.Contains("[dataLabel: 2 \\ 2]", host.Screen());
			ironhide.sparks = 5;
			host.Tap("PlayerProfileDialog.Close");
			host.Tap("PlayerHud.PlayerIconClicked");
			Assert.Contains("[dataLabel: 3 \\ 1]", host.Screen());
		}

		[Fact]
		public void SettingsKeepVolumeAndRenamesRunOut() {
			Start("MockedComms=1");
			host.Tap("PlayerHud.PlayerNameClicked");
			host.Tap("UISlider.set_value:0.25");
			Assert.Equal(0.25f, DeviceSettings.SfxVolume);
			host.Tap("SettingsDialog.ChangeNameClicked");
			host.Tap("UIInput.set_value: Wolfie ");
			host.Tap("NamePlayerDialog.ConfirmClicked");
			Assert.Contains("[playerName: Wolfie] [changeNameLeft: Changes left: 0]", host.Screen());
			host.Tap("SettingsDialog.Close");
			host.Tap("PlayerHud.PlayerNameClicked");
			Assert.Empty(RootUI.Instance.Dialogs);
		}

		[Fact]
		public void LanguageFlagRestartsInItsLanguage() {
			Start("MockedComms=1", "Language=fr", "SettingsLanguageTab.langButtonInfos=[{\"language\":\"en\",\"imageName\":\"flag_en\"},{\"language\":\"jp\"}]");
			Session before = Session.Instance;
			host.Tap("SettingsDialog.ShowLanguageTab");
			host.Tap("SettingsLanguageTab.set_enabled:true");
			Assert.Single(UnityEngine.Object.FindObjectsOfType<SettingsLanguageFlag>(), f => f.transform.parent.GetComponent<UIGrid>());
			host.Tap("ButtonSymbol.Click");
			Assert.Equal("en", DeviceSettings.Language);
			Assert.NotSame(before, Session.Instance);
			Assert.True(CanvasHud.Current);
		}

		[Fact]
		public void RecoveryCodeRestartsAsRecoveredPlayer() {
			using (TestServer server = new TestServer()) {
				Start("GameServer=" + server.Url);
				Assert.Contains("[villageName: Newbie] [allianceName: Iron Legion]", host.Screen());
				RecoveryCodeDialog dialog = RecoveryCodeDialog.Show();
				dialog.input.value = "  ";
				dialog.ConfirmClicked();
				Assert.Equal("That code is not valid", dialog.errorText.text);
				dialog.input.value = " abc-123 ";
				dialog.ConfirmClicked();
				host.RunUntilSettled();
				Assert.Equal(new[] { "ABC-123" }, server.Codes);
				Assert.Contains("[villageName: Ada] [allianceName: Iron Legion]", host.Screen());
				dialog = RecoveryCodeDialog.Show();
				dialog.input.value = "nobody";
				dialog.ConfirmClicked();
				host.RunUntilSettled();
				Assert.Equal("Account not found", dialog.errorText.text);
				Assert.Equal("Ada", Session.Instance.Profile.Name);
			}
		}
	}
}
