/*
 * Boots the game from a named scene and checks where it ends up and how scene travel behaves.
 * Start builds a Host that appends its log lines to the output list, applies the settings and
 * starts the scene. The tests then advance frames with Engine.Frame or RunUntilSettled and inspect
 * WorldView.Current and Session.Instance.Scenes. The assembly attribute turns off xUnit parallel
 * runs for the whole assembly, so tests sharing these singletons run one at a time.
 */
using System.Collections.Generic;
using com.torvinex.wolf.config;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
	public class StartTests {
		/// <summary>
		/// xUnit creates a new class instance for each test, so this list starts empty every time.
		/// </summary>
		readonly List<string> output = new List<string>();

		Host Start(string scene, bool battleSelf, params string[] settings) {
			Host host = new Host(output.Add);
			foreach (string setting in settings) {
				host.Set(setting);
			}
			host.Start(scene, battleSelf);
			return host;
		}

		[Fact]
		public void MainWithMockedCommsEndsAtHome() {
			Start("Main", false, "MockedComms=1");
			Assert.Equal(Session.Instance.Profile.World, WorldView.Current.World);
			Assert.Contains(output, l => l.StartsWith("loading Wolf Shown 'Returning to base...'"));
			Assert.False(Transition.Transitioning);
			Assert.False(Session.Instance.Scenes.Travelling);
		}

		[Fact]
		public void OfflineBattleAgainstOwnBase() {
			Start("OfflineLogin", true);
			BattleWorldSetup battle = Assert.IsType<BattleWorldSetup>(WorldView.Current.World.Setup);
			Assert.Equal(Session.Instance.Profile.Name, battle.Defender.Name);
			Assert.Equal(battle.Attacker.Name, battle.Defender.Name);
			Assert.False(battle.BattleIntro);
			Assert.NotEmpty(battle.Rewards);
		}

		[Fact]
		public void LaterTravelsUseTheLightLoadingScreen() {
			Host host = Start("Main", false, "MockedComms=1");
			// Drops the lines logged during boot, so the checks below cover only the travel.
			output.Clear();
			Session.Instance.Scenes.GoToWorldSetup(comms.AttackPlayerCommand.CreateDebugBattleSetup(Session.Instance.Profile));
			// Touch input is off as soon as travel begins and comes back only after the host
			// settles.
			Assert.False(RootUI.Instance.TouchControlsEnabled);
			host.RunUntilSettled();
			Assert.True(RootUI.Instance.TouchControlsEnabled);
			Assert.IsType<BattleWorldSetup>(WorldView.Current.World.Setup);
			Assert.NotEmpty(output);
			// Every line uses the UiScene loading screen. None repeats the "loading Wolf" screen
			// seen at boot.
			Assert.All(output, l => Assert.StartsWith("loading UiScene", l));
		}

		[Fact]
		public void SecondTravelCancelsTheFirst() {
			Host host = Start("Main", false, "MockedComms=1");
			SceneTransitions scenes = Session.Instance.Scenes;
			scenes.GoToWorldSetup(comms.AttackPlayerCommand.CreateDebugBattleSetup(Session.Instance.Profile));
			// One frame lets the battle travel start before the home travel replaces it.
			Engine.Frame();
			scenes.GoToHomeWorld();
			for (int i = 0; i < 600; i++) {
				Engine.Frame();
				// Checked on every one of 600 frames, so the battle world never becomes current
				// even briefly. The first operand guards against a missing view.
				Assert.False(WorldView.Current && WorldView.Current.World.Setup is BattleWorldSetup);
			}
			Assert.Equal(Session.Instance.Profile.World, WorldView.Current.World);
		}

		[Fact]
		public void PreLoadActionSequenceIsWaitedFor() {
			Start("Main", false, "MockedComms=1");
			Config.Shared.contextTriggers = new[] { new ContextTrigger {
				context = "PreWorldLoadContext", worldType = WorldType.Battle,
				actions = new BaseAction[] { new WorldWaitAction { seconds = 3f } } } };
			float start = Time.time;
			Session.Instance.Scenes.GoToWorldSetup(comms.AttackPlayerCommand.CreateDebugBattleSetup(Session.Instance.Profile));
			while (!(WorldView.Current && WorldView.Current.World.Setup is BattleWorldSetup)) {
				// Sixty seconds of game time is the limit, so a load that never finishes fails
				// instead of looping forever.
				Assert.True(Time.time < start + 60f);
				Engine.Frame();
			}
			// At least the 3 seconds of the configured WorldWaitAction must pass before the battle
			// world appears.
			Assert.True(Time.time >= start + 3f);
		}
	}
}
