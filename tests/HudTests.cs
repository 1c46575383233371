/*
 * End-to-end tests of the player HUD, the profile and settings dialogs, Escape handling and
 * account recovery, driving the whole game through Host. Each test makes a Host that discards its
 * output lines, applies settings, starts the "Main" scene and then acts through taps named
 * "Class.Method:argument", direct calls and Engine.Frame steps. Results are read from the text
 * dump that host.Screen() returns, or from live objects such as Session.Instance and the open
 * dialogs. The mocked profile starts at level 12 with 1200 of 1300 XP, which the XP tests build
 * on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;
using UnityEngine;
using Xunit;

namespace Tests {
	public class HudTests {
		/// <summary>
		/// Set by Start, so each test's later Screen, Tap and RunUntilSettled calls go to the same
		/// host.
		/// </summary>
		Host host;

		/// <summary>
		/// Settings are applied before host.Start, so startup already sees them.
		/// </summary>
		Host Start(params string[] settings) {
			host = new Host(s => {});
			foreach (string setting in settings) {
				host.Set(setting);
			}
			host.Start("Main", false);
			return host;
		}

		T Open<T>() where T : BaseDialog {
			// Single also asserts that exactly one dialog of type T is open.
			return RootUI.Instance.Dialogs.OfType<T>().Single();
		}

		static PlayerResources Resources {
			// Fetched through Session.Instance on every use, so it follows whichever session is
			// current.
			get { return Session.Instance.Profile.Resources; }
		}

		[Fact]
		public void HudFollowsNameAndXpFlyUp() {
			Start("MockedComms=1");
			Assert.Contains("hud [villageName: Commander] [allianceName: Iron Legion] [WarContest: Alliance War] [level: 12] [label: Your daily reward is waiting] [tooltip: PLAYER XP: 1200 / 1300]", host.Screen());
			Session.Instance.Profile.Rename("Wolfie");
			// 1200 + 150 = 1350 passes the 1300 needed for level 13, whose threshold of 1600
			// appears once the fly-up has settled.
			Resources.Add(ResourceType.PlayerXp, 150, new EntityBuilding(0, false));
			Engine.Frame();
			Engine.Frame();
			// Last picks the newest fly-up overlay.
			Assert.Equal("+150", UnityEngine.Object.FindObjectsOfType<XpEarnedOverlay>().Last().amountLabel.text);
			// The new name shows at once, while the level stays 12 until RunUntilSettled.
			Assert.Contains("[villageName: Wolfie] [allianceName: Iron Legion] [WarContest: Alliance War] [level: 12]", host.Screen());
			host.RunUntilSettled();
			Assert.Contains("[level: 13] [label: Your daily reward is waiting] [tooltip: PLAYER XP: 1350 / 1600]", host.Screen());
		}

		[Fact]
		public void LevelUpEffectOnlyOnRealChange() {
			Start("MockedComms=1");
			// The private levelUpObjects list is read through reflection, and Single asserts that
			// there is one effect.
			GameObject effect = ((List<GameObject>) typeof(PlayerHud).GetField("levelUpObjects", BindingFlags.NonPublic | BindingFlags.Instance)
				.GetValue(CanvasHud.Current.PlayerHud)).Single();
			// 1250 stays under 1300, so there is no effect. Adding another 100 reaches 1350, a
			// real level change.
			Resources.Add(ResourceType.PlayerXp, 50, null);
			Assert.False(effect.activeSelf);
			Resources.Add(ResourceType.PlayerXp, 100, null);
			Assert.True(effect.activeSelf);
		}

		[Fact]
		public void EscapeIgnoredWhileDialogOpenOrTravelling() {
			Start("MockedComms=1");
			AvatarDialog.ShowAvatarOrLegacyFlagCreator();
			Input.PressKey(KeyCode.Escape);
			Engine.Frame();
			// Escape neither closed the avatar dialog nor opened a second one.
			Open<AvatarDialog>().Close();
			// While the transition lock is held, Escape opens nothing, even with no dialog open.
			Transition.Lock travel = Transition.Show(TransitionType.Default);
			Input.PressKey(KeyCode.Escape);
			Engine.Frame();
			Assert.Empty(RootUI.Instance.Dialogs);
			// Once the lock is released and the transition has settled, Escape brings up the quit
			// prompt.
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
			Assert.Contains("dialog PlayerProfileDialog [Header: Commander]", profile);
			// Rows in the dump are joined by a newline and two spaces, and counts carry thousands
			// separators.
			Assert.Contains("row 1: [nameLabel: Player Level] [dataLabel: 12]\n  row 2: [nameLabel: Current XP] [dataLabel: 1,200]\n  row 3: [nameLabel: HQ Level] [dataLabel: 6]", profile);
			Assert.Contains("row 5: [nameLabel: Battles Won] [dataLabel: 1,234]", profile);
		}

		[Fact]
		public void ProfileCountsAvailableAndLockedTroops() {
			Start("MockedComms=1");
			// The fourth troop starts at 4 sparks. Raising it to 5 moves the first count from 2 to
			// 3 while the total stays 4.
			TroopLevelTO tank = new TroopLevelTO { troopId = "tank_1", sparks = 4 };
			Session.Instance.Profile.Troops.Troops.Add(tank);
			host.Tap("PlayerHud.PlayerIconClicked");
			Assert.Contains("[dataLabel: 2 \\ 4]", host.Screen());
			tank.sparks = 5;
			// The dialog is closed and opened again before the new count is checked.
			host.Tap("PlayerProfileDialog.Close");
			host.Tap("PlayerHud.PlayerIconClicked");
			Assert.Contains("[dataLabel: 3 \\ 4]", host.Screen());
		}

		[Fact]
		public void SettingsKeepVolumeAndRenamesRunOut() {
			Start("MockedComms=1");
			host.Tap("PlayerHud.PlayerNameClicked");
			host.Tap("UISlider.set_value:0.25");
			Assert.Equal(0.25f, DeviceSettings.SfxVolume);
			host.Tap("SettingsDialog.ChangeNameClicked");
			// The padded " Wolfie " shows as "Wolfie", and the one rename allowed leaves 0.
			host.Tap("UIInput.set_value: Wolfie ");
			host.Tap("NamePlayerDialog.ConfirmClicked");
			Assert.Contains("[playerName: Wolfie] [changeNameLeft: Changes left: 0]", host.Screen());
			host.Tap("SettingsDialog.Close");
			host.Tap("PlayerHud.PlayerNameClicked");
			// Reopening shows the rename button disabled once no changes are left.
			Assert.Contains("[changeNameLeft: Changes left: 0] [Tabs disabled] [Tabs] [Tabs] [changeNameButton disabled]", host.Screen());
		}

		[Fact]
		public void LanguageFlagRestartsInItsLanguage() {
			// Three language buttons are supplied as JSON through the setting. English starts
			// selected.
			Start("MockedComms=1", "SettingsLanguageTab.langButtonInfos=[{\"language\":\"en\",\"imageName\":\"flag_en\"},{\"language\":\"fr\",\"imageName\":\"flag_fr\"},{\"language\":\"jp\",\"imageName\":\"flag_jp\"}]");
			Session before = Session.Instance;
			host.Tap("SettingsDialog.ShowLanguageTab");
			host.Tap("SettingsLanguageTab.set_enabled:true");
			Assert.Contains("device: language en, music 100%, sfx 100%\nlanguage flag [imageSprite: flag_en] [background: flag_en] selected\nlanguage flag [imageSprite: flag_fr] [background: flag_fr]\nlanguage flag [imageSprite: flag_jp] [background: flag_jp]\n", host.Screen());
			host.Tap("ButtonSymbol.Press@flag_fr");
			Assert.Equal("fr", DeviceSettings.Language);
			// Choosing a flag restarts into a new Session, and the HUD comes back.
			Assert.NotSame(before, Session.Instance);
			Assert.True(CanvasHud.Current);
			host.Tap("SettingsDialog.ShowLanguageTab");
			host.Tap("SettingsLanguageTab.set_enabled:true");
			host.Tap("ButtonSymbol.Press@flag_jp");
			// Japanese also switches to JapaneseFontSet.
			Assert.Contains("device: language jp, music 100%, sfx 100%, fonts JapaneseFontSet", host.Screen());
		}

		[Fact]
		public void RecoveryCodeRestartsAsRecoveredPlayer() {
			host = new Host(s => {});
			// A local game server replaces the mocked comms. Disposing it at the end of the using
			// block ends it.
			using (host.StartServer()) {
				host.Set("EmailAccess=me@example.com");
				host.Start("Main", false);
				Assert.Contains("[villageName: Player 6]", host.Screen());
				RecoveryCodeDialog dialog = RecoveryCodeDialog.Show();
				dialog.input.value = "  ";
				dialog.ConfirmClicked();
				// A blank code is rejected before RunUntilSettled, so no round trip is needed.
				Assert.Equal("That code is not valid", dialog.errorText.text);
				// The spaces around the code are trimmed. The recovered account, Orion of
				// Wolfpack, replaces Player 6.
				dialog.input.value = " wolf42 ";
				dialog.ConfirmClicked();
				host.RunUntilSettled();
				Assert.Contains("[villageName: Orion] [allianceName: Wolfpack]", host.Screen());
				dialog = RecoveryCodeDialog.Show();
				dialog.input.value = "nobody";
				dialog.ConfirmClicked();
				host.RunUntilSettled();
				// An unknown code fails only after the server replies, and the current profile
				// stays Orion.
				Assert.Equal("Account not found", dialog.errorText.text);
				Assert.Equal("Orion", Session.Instance.Profile.Name);
			}
		}
	}
}
