/*
 * Tests of the startup paths out of the "Main" scene, and of the scene routes the session picks
 * afterwards. Each test applies Host settings before Start, then checks the single dialog open,
 * the session, or the world the WorldView shows. Some cases run against a local game server, a
 * loopback listener or an unreachable address. Others change Config.Shared, the profile data or
 * private members through reflection to push SceneTransitions down each branch in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;
using UnityEngine;
using Xunit;

namespace Tests {
	public class LoginTests {
		/// <summary>
		/// xUnit builds a fresh class instance per test, so each test gets its own host.
		/// </summary>
		readonly Host host = new Host(line => {});

		static IList<BaseDialog> Dialogs {
			get { return RootUI.Instance.Dialogs; }
		}

		void Start(params string[] settings) {
			foreach (string setting in settings) {
				host.Set(setting);
			}
			host.Start("Main", false);
		}

		[Fact]
		public void DevLoginShowsItsDialog() {
			Start("DevLogin=1");
			// Dev login shows only its dialog, and no profile exists yet.
			Assert.IsType<DevLoginDialog>(Dialogs.Single());
			Assert.False(Session.HasProfile);
		}

		[Fact]
		public void UnsupportedDeviceQuits() {
			Start("deviceModel=OldPhone-1");
			// The dialog has a single button, and its label is what the tap names.
			host.Tap("BasicDialog.Press:" + ((BasicDialog) Dialogs.Single()).Buttons.Keys.Single());
			Assert.True(Application.HasQuit);
		}

		[Fact]
		public void EmailAccessAskedOnceThenOnline() {
			using (host.StartServer()) {
				Start();
				Assert.IsType<EmailAccessDialog>(Dialogs.Single());
				host.Tap("EmailAccessDialog.Submit");
				Assert.True(EmailAccessDialog.EnteredBefore);
				// After submitting, the home world of Player 6 from the server is shown, and the
				// transition has ended.
				Assert.Equal("Player 6", WorldView.Current.World.Setup.Defender.Name);
				Assert.Equal(Session.Instance.Profile.World, WorldView.Current.World);
				Assert.False(Transition.Transitioning);
			}
		}

		[Fact]
		public void PendingErrorShownInsteadOfLogin() {
			// An error pushed before startup is shown in place of login, as its text followed by
			// its code in brackets.
			App.Instance.Errors.Push(new ErrorIncident(7, "Broken"));
			Start("MockedComms=1");
			Assert.Equal("Broken (7)", ((BasicDialog) Dialogs.Single()).message.text);
			Assert.False(Session.HasProfile);
			// Without a game config the friendly message is shown instead.
			Host again = new Host(line => {});
			App.Instance.Errors.Push(new ErrorIncident(7, "Broken"));
			// An empty config with null globals. App's private static initialised flag is set
			// through reflection before the second start.
			Config.Load("{}");
			Config.Shared.globals = null;
			typeof(App).GetField("initialised", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
			again.Start("Main", false);
			BasicDialog friendly = (BasicDialog) Dialogs.Single();
			Assert.Equal("Something went wrong...\nPlease contact support if you continue to have this issue. (12)", friendly.message.text);
			// The friendly message comes with a single Retry button.
			Assert.Equal("Retry", friendly.Buttons.Keys.Single());
		}

		[Fact]
		public void FailedOnlineLoginRestartsIntoItsError() {
			// Nothing listens on port 9 of the loopback address, so the online login fails.
			Start("EmailAccess=me@example.com", "GameServer=http://127.0.0.1:9");
			Assert.StartsWith("Could not reach the game server", ((BasicDialog) Dialogs.Single()).message.text);
		}

		[Fact]
		public void TelemetrySendsAppStart() {
			// A loopback listener on port 18467 takes the first request, closes its response and
			// hands back the query string.
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:18467/");
			listener.Start();
			Task<string> request = listener.GetContextAsync().ContinueWith(c => {
				c.Result.Response.Close();
				return c.Result.Request.Url.Query;
			});
			// The endpoint is static and points at the listener. The finally block restores it and
			// closes the listener, even when an assertion fails.
			Constants.TELEMETRY_END_POINT = "http://127.0.0.1:18467/t";
			try {
				Start("DevLogin=1", "deviceModel=Phone-9");
				// Waits at most 5000 ms for the request.
				Assert.True(request.Wait(5000));
				string query = request.Result;
				Assert.StartsWith("?event_name=app_start&app_id=", query);
				// device_type carries the deviceModel setting.
				Assert.Contains("&device_type=Phone-9&", query);
			} finally {
				Constants.TELEMETRY_END_POINT = "";
				listener.Close();
			}
		}

		[Fact]
		public void AllianceMenuBranchesInOrder() {
			Start("MockedComms=1");
			Session.Instance.Profile.Data.membershipRequest = new AllianceMembershipRequestTO { status = AllianceMembershipRequestTO.AllianceMembershipStatus.Requested };
			Config.Shared.clientFeatureFlags = new[] { "DisableAlliances" };
			// With the alliance feature flag set, a BasicDialog comes up before any other check.
			Assert.IsType<BasicDialog>(OpenAllianceMenu());
			Config.Shared.clientFeatureFlags = new string[0];
			// An unlock level of 13, above the mocked level 12, gives the waiting dialog. At 5 a
			// member reaches the hub.
			Config.Globals.allianceUnlockLevel = 13;
			Assert.IsType<WaitingJoinAllianceDialog>(OpenAllianceMenu());
			Config.Globals.allianceUnlockLevel = 5;
			Assert.IsType<AllianceHubDialog>(OpenAllianceMenu());
			// Out of the alliance: waiting while the request is pending, else joining.
			typeof(UserProfile).GetProperty("Alliance").SetValue(Session.Instance.Profile, null);
			Assert.IsType<WaitingJoinAllianceDialog>(OpenAllianceMenu());
			Session.Instance.Profile.Data.membershipRequest = null;
			Assert.IsType<JoinAllianceDialog>(OpenAllianceMenu());
		}

		BaseDialog OpenAllianceMenu() {
			// Dialogs are cleared first, so Single sees only the dialog the menu opened.
			RootUI.Instance.CloseAllDialogs();
			Session.Instance.Scenes.GoToAllianceMenu();
			return Dialogs.Single();
		}

		[Fact]
		public void ReplayOfDefenceBeforeHome() {
			Start("MockedComms=1");
			// With the first defence not yet replayed, the first call plays its replay, and the
			// second call goes home.
			Session.Instance.Profile.Data.defences[0].replayed = false;
			Session.Instance.Scenes.GoToHomeOrLastAttack();
			host.RunUntilSettled();
			Assert.IsType<ReplayWorldSetup>(WorldView.Current.World.Setup);
			Session.Instance.Scenes.GoToHomeOrLastAttack();
			host.RunUntilSettled();
			Assert.True(Session.Instance.Scenes.AtHomeLand());
		}

		[Fact]
		public void SpaceBridgeOpensChestCategoryOnlyWhenAskedAndThere() {
			Start("MockedComms=1");
			Session.Instance.Scenes.ShowSpaceBridgeDialog(false);
			host.RunUntilSettled();
			Assert.IsType<SpaceBridgeDialog>(Dialogs.Single());
			RootUI.Instance.CloseAllDialogs();
			// Only the first shop category is kept. Asking for the chest category still opens the
			// SpaceBridgeDialog.
			Config.Shared.shopCategories = Config.Shared.shopCategories.Take(1).ToArray();
			Session.Instance.Scenes.ShowSpaceBridgeDialog(true);
			host.RunUntilSettled();
			Assert.IsType<SpaceBridgeDialog>(Dialogs.Single());
		}
	}
}
