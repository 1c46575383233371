/*
 * Tests of what follows a battle: the results screen, replays, XP troop upgrades, the rate prompt,
 * the workshop prompt, skipping the XP bars, and alliance war raids. Battle starts an offline
 * battle and then loads the GameConfig resource, which later lines change. A battle is ended by
 * tapping BattleDirector.EndBattle with an outcome and an optional amount, or by calling
 * BattleDirector.End directly. Checks read the host.Screen() dump, the open dialogs, the profile's
 * troop ids and the world the WorldView shows. The war test runs against a local game server with
 * two accounts.
 */
using System.Collections.Generic;
using System.Linq;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;
using UnityEngine;
using Xunit;

namespace Tests {
	public class PostBattleTests {
		Host host;

		// The offline battle against the player's own base, with the shipped config.
		void Battle(string setting = "RateGameURL=") {
			host = new Host(s => { });
			host.Set(setting);
			host.Start("OfflineLogin", true);
			Config.Load(((TextAsset) Resources.Load("GameConfig")).text);
		}

		static string[] Troops() {
			// Troop ids in profile order, to compare upgrades.
			return Session.Instance.Profile.Troops.Troops.Select(t => t.troopId).ToArray();
		}

		[Fact]
		public void WonBattleShowsResultsAndReplays() {
			Battle();
			host.Tap("BattleDirector.EndBattle:won,100");
			// The amount 100 appears as the reward of 100 Stones.
			Assert.Contains("dialog PostBattleScreen [outcome: Victory!] [rewards: 100 Stones]", host.Screen());
			host.Tap("PostBattleScreen.ReplayClicked");
			// A replay from the results screen is flagged ImmediateReplay.
			Assert.True(Assert.IsType<ReplayWorldSetup>(WorldView.Current.World.Setup).ImmediateReplay);
		}

		[Fact]
		public void HomePlaysTheXPAndUpgradesTroopsWithoutStage() {
			Battle();
			host.Tap("BattleDirector.EndBattle:won,100");
			host.Tap("PostBattleScreen.HomeClicked");
			Assert.Equal(Session.Instance.Profile.World, WorldView.Current.World);
			// Going home applies the XP, which with no stage lifts both troops (prime_2, scout_3).
			Assert.Equal(new[] { "prime_2", "scout_3" }, Troops());
		}

		[Fact]
		public void ReplayHiddenForCampaignAndDisabledBeforeTutorial() {
			Battle();
			UserProfile p = Session.Instance.Profile;
			// A campaign battle is built and ended directly, and its results hide the replay
			// button.
			new TileWorld(new CampaignWorldSetup(null, new WorldPlayerInfo(p), new WorldPlayerInfo(p))).BattleDirector.End(true, false, true, new TroopExperienceEarnedTO[0]);
			host.RunUntilSettled();
			Assert.Contains("[replayButton hidden]", host.Screen());
			RootUI.Instance.CloseAllDialogs();
			// With no player switches configured, the replay button shows but is disabled.
			Config.Shared.playerSwitches = new PlayerSwitch[0];
			host.Tap("BattleDirector.EndBattle:won");
			Assert.Contains("[replayButton disabled]", host.Screen());
		}

		/// <summary>
		/// Each row breaks one condition, and only the empty row keeps all of them and expects the
		/// prompt.
		/// </summary>
		[Theory]
		[InlineData("", true)]
		[InlineData("lost", false)]
		[InlineData("no-url", false)]
		[InlineData("castle", false)]
		[InlineData("rated", false)]
		[InlineData("few-attacks", false)]
		public void RateGamePromptOnlyWhenEveryConditionHoldsAndOnce(string broken, bool prompted) {
			Battle(broken == "no-url" ? "RateGameURL=" : "RateGameURL=https://rate.example");
			// The castle level needed is 6 and the battle count needed is 3. The castle and
			// few-attacks rows raise them to 7 and 5.
			Config.Globals.rateGameCastleLevel = broken == "castle" ? 7 : 6;
			Config.Globals.rateGameBattleCount = broken == "few-attacks" ? 5 : 3;
			if (broken == "rated") {
				Session.Instance.Profile.ConfirmRateGame();
			}
			host.Tap("BattleDirector.EndBattle:" + (broken == "lost" ? "lost" : "won"));
			// Repeat starts a second battle, so two battles end before going home.
			host.Tap("PostBattleScreen.RepeatClicked");
			host.Tap("BattleDirector.EndBattle:" + (broken == "lost" ? "lost" : "won"));
			host.Tap("PostBattleScreen.HomeClicked");
			Assert.Equal(prompted, host.Screen().Contains("Rate Us!"));
			if (prompted) {
				host.Tap("BasicDialog.Press:No, thanks!");
				// Both wins asked for it; it shows once.
				Assert.Empty(RootUI.Instance.Dialogs);
			}
		}

		[Fact]
		public void UpgradesStopAtStagedLevelsWithOneWorkshopPrompt() {
			Battle();
			// A stage on scout_3 stops the upgrade at scout_2 even with 400 XP. Dismissing the one
			// workshop prompt leaves no dialog.
			Config.Shared.GetTroopById("scout_3").troopStage = new TroopStage();
			host.Tap("BattleDirector.EndBattle:won,400");
			host.Tap("PostBattleScreen.HomeClicked");
			Assert.Equal(new[] { "prime_2", "scout_2" }, Troops());
			Assert.Contains("ready for the workshop", host.Screen());
			host.Tap("BasicDialog.Press:OK");
			Assert.Empty(RootUI.Instance.Dialogs);
		}

		[Fact]
		public void TapSkipsTheCurrentTroop() {
			Battle();
			// prime_1 earns 10 XP and scout_2 earns 50.
			TileWorld.Primary.BattleDirector.End(true, false, true, new[] {
				new TroopExperienceEarnedTO { troopId = "prime_1", xpEarned = 10 },
				new TroopExperienceEarnedTO { troopId = "scout_2", xpEarned = 50 } });
			host.RunUntilSettled();
			// HomeClicked is called directly on the results screen.
			Object.FindObjectsOfType<PostBattleScreen>().First().HomeClicked();
			UISlider bar = null;
			// The first troop's bar counting from 120/200 XP.
			for (int i = 0; i < 600 && !(bar && bar.value > 0.6f && bar.value < 0.65f); i++) {
				Engine.Frame();
				PostBattleXPDialog xp = Object.FindObjectsOfType<PostBattleXPDialog>().FirstOrDefault();
				bar = xp ? xp.GetComponentsInChildren<UISlider>().FirstOrDefault() : null;
			}
			// Down on one frame and up on the next makes a tap.
			Input.SetMouseButton(0, true);
			Engine.Frame();
			Input.SetMouseButton(0, false);
			Engine.Frame();
			// Two more frames let the second bar be shown.
			Engine.Frame();
			// The second troop's bar, from 300/400 XP, without the wait.
			Assert.InRange(bar.value, 0.75f, 0.8f);
		}

		[Fact]
		public void WarBattleFromTheRaidMap() {
			host = new Host(s => { });
			// The server is kept so that the second host can use its Url.
			using (GameServer server = host.StartServer()) {
				host.Set("EmailAccess=me@example.com");
				host.Set("AuthSettings.Cinta=c0ffee");
				host.Start("Main", false);
				host.Tap("SceneTransitions.GoToRaidScreenFromBattle");
				// node-2 is the leader, and beating it shows the defeated-leader message before
				// home.
				Assert.Contains("dialog AllianceLeagueRaidDialog [nodesLabel: node-1, node-2 (leader)]", host.Screen());
				host.Tap("AllianceLeagueRaidDialog.Attack:node-2");
				host.Tap("BattleDirector.EndBattle:won,100");
				host.Tap("PostBattleScreen.HomeClicked");
				Assert.Contains("dialog PostWarBattleScreen [message: You defeated Draco, the enemy leader!]", host.Screen());
				host.Tap("PostWarBattleScreen.Close");
				Assert.Equal(Session.Instance.Profile.World, WorldView.Current.World);
				// A lost battle goes home while strikes are left, else the raid has failed.
				foreach (int strikes in new[] { 2, 0 }) {
					// Strikes for p1 are checked before each battle. Two left means the loss goes
					// home, and none left shows the failed-raid message.
					Assert.Equal(strikes, Session.Instance.Contests.War.GetNumberOfStrikesRemainingForPlayer("p1"));
					host.Tap("SceneTransitions.GoToRaidScreenFromBattle");
					host.Tap("AllianceLeagueRaidDialog.Attack:node-1");
					host.Tap("BattleDirector.EndBattle:lost,100");
					host.Tap("PostBattleScreen.HomeClicked");
					if (strikes == 0) {
						Assert.Contains("dialog PostWarBattleScreen [message: Your raid on Rigel failed.]", host.Screen());
						host.Tap("PostWarBattleScreen.Close");
					}
					Assert.Equal(Session.Instance.Profile.World, WorldView.Current.World);
					// Forcing 0 makes the second pass the case with no strikes left.
					Session.Instance.Contests.War.StrikesRemaining["p1"] = 0;
				}
				// The HUD and the raid map show the war only to an alliance that has progress in one.
				Assert.Contains("[allianceName: Wolfpack] [WarContest: Alliance War]", host.Screen());
				// A second host on the same server logs in as a Red Claws player, whose HUD shows
				// no WarContest and whose raid tap opens no dialog.
				host = new Host(s => { });
				host.Set("GameServer=" + server.Url);
				host.Set("EmailAccess=me@example.com");
				host.Set("AuthSettings.Cinta=0a0a");
				host.Start("Main", false);
				Assert.Contains("[allianceName: Red Claws] [level: 4]", host.Screen());
				host.Tap("SceneTransitions.GoToRaidScreenFromBattle");
				Assert.Empty(RootUI.Instance.Dialogs);
			}
		}
	}
}
