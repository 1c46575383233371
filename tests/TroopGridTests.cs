/*
 * Checks the team screen's troop grid and the building panels that count upgradeable troops and
 * free shop crystals. The constructor starts a fresh Host on "Main" with mocked comms for each
 * test, since xUnit creates one instance per test. Row reads one grid row as troop templates, and
 * Panel taps an action and returns a context panel. Tests change Session profile data or
 * Config.Shared directly, then tap again or settle so the UI picks the change up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.torvinex.wolf.config;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests {
	public class TroopGridTests {
		readonly Host host = new Host(s => { });

		public TroopGridTests() {
			host.Set("MockedComms=1");
			host.Start("Main", false);
		}

		static string Label(Component c, string name) {
			// First throws when no label has the name, so a missing label fails the test.
			return c.GetComponentsInChildren<UILabel>().First(l => l.name == name).text;
		}

		// The troops in a row of the table, front tile as null.
		static TroopTemplate[] Row(int index) {
			Transform t = Object.FindObjectsOfType<SAPooledUITable>().First().transform;
			// Rows are matched by their name, not by child position, and inactive pooled rows are
			// skipped.
			Transform row = Enumerable.Range(0, t.childCount).Select(t.GetChild).First(r => r.gameObject.activeSelf && r.name == index.ToString());
			return row.GetComponentsInChildren<TroopSelectorGridItem>().Select(i => i.GetTroopTemplate()).ToArray();
		}

		CanvasContextBase Panel(string tap) {
			host.Tap(tap);
			return Object.FindObjectsOfType<CanvasContextBase>().Last();
		}

		[Fact]
		public void TeamScreenShowsTroopsByPowerAndRebuildsOnUpgrade() {
			host.Tap("SceneTransitions.GoToTeamScreen");
			TroopSelectorDialog dialog = Object.FindObjectsOfType<TroopSelectorDialog>().First();
			Assert.Equal(new[] { null, "scout_2", "prime_1" }, Row(1).Select(t => t?.id));
			Assert.Equal("450", Label(dialog, "combinedPower"));
			Object.FindObjectsOfType<TroopSelectorGridItem>().First(i => i.GetTroopTemplate()?.id == "prime_1").OnClick();
			// Clicking prime_1 scrolls the table to y = 160 and marks the troop as Selected.
			Assert.Equal(160f, Object.FindObjectsOfType<SAPooledUITable>().First().ScrollView.transform.localPosition.y);
			Assert.Contains(dialog.GetComponentsInChildren<UILabel>(), l => l.text == "Selected");
			host.Tap("PlayerTroops.FinishUpgrade:prime_1");
			// After the upgrade, prime_2 moves ahead of scout_2 and the total rises from 450 to
			// 750, so the grid is rebuilt in power order.
			Assert.Equal(new[] { null, "prime_2", "scout_2" }, Row(1).Select(t => t?.id));
			Assert.Equal("750", Label(dialog, "combinedPower"));
		}

		[Fact]
		public void PanelsShowResearchLabUpgradeableCountAndShopCrystals() {
			// Giving the first troop prime_2 with 500 xp makes one troop upgradeable. Setting a
			// nonzero upgradeStageStartTime and settling then brings the count to 0.
			Session.Instance.Profile.Troops.Troops[0].troopId = "prime_2";
			Session.Instance.Profile.Troops.Troops[0].xp = 500;
			CanvasContextBase panel = Panel("CanvasContextBlacksmith.Populate:blacksmith_2");
			Assert.Equal("Level 2", Label(panel, "ItemLevelLabel"));
			Assert.Equal("1", Label(panel, "count"));
			Assert.Contains(panel.GetComponentsInChildren<Transform>(), t => t.name == "accessResearchLab");
			Session.Instance.Profile.Troops.Troops[0].upgradeStageStartTime = 1;
			host.RunUntilSettled();
			Assert.Equal("0", Label(panel, "count"));
			// With no scheduled items recorded, the space bridge panel reports one free crystal.
			Session.Instance.Profile.Data.scheduledItems.Clear();
			panel = Panel("CanvasContextSpaceBridge.Populate:spacebridge_1");
			Assert.Contains(panel.GetComponentsInChildren<UILabel>(), l => l.text == "Free crystals in the shop: 1");
		}

		[Fact]
		public void FirstRowHoldsOneTroopFewerWithFrontTile() {
			host.Tap("SceneTransitions.GoToTeamScreen");
			TroopSelectorGrid grid = Object.FindObjectsOfType<TroopSelectorGrid>().First();
			List<TroopTemplate> all = Config.Shared.troopTemplates.ToList();
			// With showMarketing the first row holds two troops beside the front tile, so the
			// third template moves to row 2. Without it, the first three all fit in row 1.
			grid.Show(all, new TroopGridParams { showMarketing = true });
			Assert.Equal(2, Row(1).Count(t => t != null));
			Assert.Contains(all[2], Row(2));
			grid.Show(all, new TroopGridParams());
			Assert.Equal(3, Row(1).Intersect(all.Take(3)).Count());
		}

		[Fact]
		public void EachSectionShowsItsOwnTotalsAndOneWithoutParamsIsSkipped() {
			host.Tap("SceneTransitions.GoToTeamScreen");
			Func<string, TroopGridParams, TroopSelectorGrid.SectionDefinition> section = (id, gridParams) => new TroopSelectorGrid.SectionDefinition {
				Troops = new List<TroopTemplate> { Config.Shared.GetTroopById(id) }, GridParams = gridParams,
				BotTotal = new GameObject("botTotal").AddComponent<UILabel>(), CombinedPower = new GameObject("combinedPower").AddComponent<UILabel>() };
			// The section with null params gets no totals written. The other two show one troop
			// each, with power 100 and 350.
			TroopSelectorGrid.SectionDefinition[] sections = { section("prime_1", null), section("prime_1", new TroopGridParams()), section("scout_2", new TroopGridParams()) };
			Object.FindObjectsOfType<TroopSelectorGrid>().First().Show(sections);
			Assert.Equal(new[] { "1", "1" }, sections.Skip(1).Select(s => s.BotTotal.text));
			Assert.Equal(new[] { "100", "350" }, sections.Skip(1).Select(s => s.CombinedPower.text));
			Assert.Equal(new[] { Config.Shared.GetTroopById("scout_2") }, Row(3));
		}

		[Fact]
		public void UnderConstructionCountsOneLevelBelowItsTemplate() {
			// A building under construction at blacksmith_1 shows "Under Construction" and no
			// research lab access. At blacksmith_2 it shows Level 1, one level below its template.
			CanvasContextBase panel = Panel("CanvasContextBlacksmith.Populate:blacksmith_1:building");
			Assert.Equal("Under Construction", Label(panel, "ItemLevelLabel"));
			Assert.DoesNotContain(panel.GetComponentsInChildren<Transform>(), t => t.name == "accessResearchLab");
			panel = Panel("CanvasContextBlacksmith.Populate:blacksmith_2:building");
			Assert.Equal("Level 1", Label(panel, "ItemLevelLabel"));
		}

		[Fact]
		public void FreeCrystalWaitIsTakenFromTheItemWaitingLongest() {
			ShopCategory shop = ConfigUtils.GetChestShopCategory();
			shop.items = shop.items.Append(new ShopCategoryItem { itemId = "late", scheduledCoolDownInHours = 24 }).ToArray();
			long now = DateUtils.DateTimeToUnixTimeStamp(ServerTime.Instance.GetCurrentTime());
			// "late" started 10 hours ago against a 24-hour cooldown, which leaves 14 hours.
			// "free-crystal" started 20 hours ago.
			Session.Instance.Profile.Data.scheduledItems["late"] = now - 10 * 3600;
			Session.Instance.Profile.Data.scheduledItems["free-crystal"] = now - 20 * 3600;
			CanvasContextBase panel = Panel("CanvasContextSpaceBridge.Populate:spacebridge_1");
			// The expected 4h 0m equals 24 hours less the 20 hours on "free-crystal", not the 14
			// hours left on "late".
			Assert.Contains(panel.GetComponentsInChildren<UILabel>(), l => l.text == "Next free crystal in 4h 0m");
		}
	}
}
