/*
 * Drives the in-game shop through a test host and checks what the chest category and bundle offer
 * dialogs list. Each test calls StartShop first, then taps UI actions by string and compares
 * ordered arrays of visible label texts. Open picks the newest dialog of a given type from RootUI,
 * and Labels reads the non-empty texts of same-named child labels under a component. The tests
 * read and change the shared RootUI.Instance, Session.Instance and Config state directly.
 */
using System;
using System.IO;
using System.Linq;
using com.torvinex.wolf.config;
using UnityEngine;
using Xunit;

namespace Tests {
	public class ShopTests {
		Host host;

		void StartShop(params string[] settings) {
			// The log callback drops every line, because these tests never inspect host output.
			host = new Host(l => { });
			foreach (string setting in settings) {
				host.Set(setting);
			}
			host.Start("Main", false);
			// Runs after Start, so the edits later tests make to Config.Shared sit on top of this
			// load.
			Config.Load(((TextAsset) Resources.Load("GameConfig")).text);
		}

		static T Open<T>() where T : BaseDialog {
			// When several dialogs of the type are stacked, the last one listed wins. With none
			// open this returns null, and callers that use the result then fail.
			return RootUI.Instance.Dialogs.OfType<T>().LastOrDefault();
		}

		static string[] Labels(Component c, string name) {
			// Empty texts are dropped so unused label slots don't appear in the expected arrays.
			// The order follows the child hierarchy, which is the order on screen.
			return c.gameObject.GetComponentsInChildren<UILabel>().Where(l => l.name == name && l.text != "").Select(l => l.text).ToArray();
		}

		string[] Entries() {
			return Labels(Open<ShopCategoryDialog>(), "Name");
		}

		[Fact]
		public void SpaceBridgeOpensTheChestCategory() {
			StartShop("MockedComms=1");
			host.Tap("SceneTransitions.ShowSpaceBridgeDialog:true");
			Assert.Equal(new[] { "Spring Sale", "barracks", "Bronze Chest", "Crystal Pouch + Crystal Chest", "factory", "Starter Pack", "Bronze Chest", "turret (locked)", "radar (locked)" }, Entries());
			Assert.Equal(new[] { "Chests" }, Labels(Open<ShopCategoryDialog>(), "title"));
			// Both refreshes come before the tap, so the single funnel line asserted below also
			// shows that a press still logs once after the dialog is rebuilt.
			Open<ShopCategoryDialog>().Refresh();
			Open<ShopCategoryDialog>().Refresh();
			StringWriter log = new StringWriter();
			// Console output goes to a StringWriter only around the purchase tap. It is restored
			// before asserting, so a failed check doesn't leave output redirected.
			TextWriter console = Console.Out;
			Console.SetOut(log);
			BillingPlugin.PayNext();
			host.Tap("ShopCategoryDialogItem.Press@Spring Sale");
			Console.SetOut(console);
			Assert.Single(log.ToString().Split('\n'), l => l.Contains("app_funnel_page=shop_category_"));
		}

		[Fact]
		public void BundleOfferShowsItemsAndStaysOpenWhenUnpaid() {
			StartShop("MockedComms=1");
			// Puts the first timeline's next event 10 seconds after the current server time. The
			// offer should survive the unpaid press and be gone once the 300 frames below have
			// run.
			Session.Instance.Profile.Data.timelines[0].nextEventTime = DateUtils.DateTimeToUnixTimeStamp(ServerTime.Instance.GetCurrentTime()) + 10;
			host.Tap("SceneTransitions.ShowSpaceBridgeDialog:true");
			host.Tap("ShopCategoryDialogItem.Press@Starter Pack");
			FullscreenBundleDialog offer = Open<FullscreenBundleDialog>();
			Assert.Equal(new[] { "x 3", "x 500" }, Labels(offer, "XQuantity"));
			Assert.Equal(new[] { "Bronze Chest" }, Labels(offer, "caption"));
			host.Tap("ButtonSymbol.Press");
			// A Unity object converts to false once destroyed, so this and the later False check
			// test whether the dialog still exists.
			Assert.True(offer);
			Assert.Contains("$4.99", Labels(offer, "label"));
			for (int i = 0; i < 300; i++) {
				Engine.Frame();
			}
			Assert.False(offer);
		}

		[Fact]
		public void IapItemsHiddenWhileIapsDisabled() {
			StartShop("MockedComms=1");
			// Set before the shop opens. Compared with the first test, Spring Sale, Crystal Pouch
			// + Crystal Chest and Starter Pack disappear.
			Config.Shared.feature.disableIAPs["default"] = true;
			host.Tap("SceneTransitions.ShowSpaceBridgeDialog:true");
			Assert.Equal(new[] { "barracks", "Bronze Chest", "factory", "Bronze Chest", "turret (locked)", "radar (locked)" }, Entries());
		}

		[Fact]
		public void LiveBundlesFirstAndDebugOnesAddedOnce() {
			StartShop("MockedComms=1", "DebugTimeLimitedBundles=1");
			host.Tap("SceneTransitions.ShowSpaceBridgeDialog:true");
			// The live config is applied while the dialog is already open, and RunUntilSettled
			// gives it time to update the list.
			Config.LiveHandle.Apply(((TextAsset) Resources.Load("LiveConfig")).text);
			host.RunUntilSettled();
			string[] entries = Entries();
			Assert.Equal("Spring Sale", entries[0]);
			Assert.Single(entries, e => e.StartsWith("Spring Sale"));
			Assert.Single(entries, "Summer Sale (debug)");
		}

		[Fact]
		public void OnlyConsecutiveIdenticalItemsAreMerged() {
			StartShop("MockedComms=1");
			Func<BaseReward, InAppPurchaseBundleItem> item = r => new InAppPurchaseBundleItem { reward = r };
			// Bronze, bronze, 7 currency, bronze gives "x 2", "x 7", "x 1". The two leading chests
			// merge, but the last chest is split off by the currency item.
			InAppPurchaseBundle bundle = new InAppPurchaseBundle { id = "test", items = new[] {
				item(new ChestReward { chestId_id = "bronze-chest" }), item(new ChestReward { chestId_id = "bronze-chest" }),
				item(new CurrencyReward { resource = new Resource { amount = 7 } }), item(new ChestReward { chestId_id = "bronze-chest" }) } };
			FullscreenBundleDialog.ShowInProgressDebug(null, Config.UIConfig.bundleDialog, bundle, null, "test");
			Assert.Equal(new[] { "x 2", "x 7", "x 1" }, Labels(Open<FullscreenBundleDialog>(), "XQuantity"));
		}

		[Fact]
		public void OfferClosesOnlyOnItsOwnConsumedPurchase() {
			StartShop("MockedComms=1");
			host.Tap("SceneTransitions.ShowSpaceBridgeDialog:true");
			host.Tap("ShopCategoryDialogItem.Press@Starter Pack");
			FullscreenBundleDialog offer = Open<FullscreenBundleDialog>();
			BillingPlugin.PayNext();
			// A different bundle is bought while the Starter Pack offer is open, and the offer
			// must stay. Only paying through its own button closes it and removes it from the
			// category.
			Session.Instance.StartCoroutine(WolfIAP.StartPurchaseTask(Config.Shared.GetInAppPurchaseBundleById("crystal-pouch"), null, null, "test"));
			host.RunUntilSettled();
			Assert.True(offer);
			BillingPlugin.PayNext();
			host.Tap("ButtonSymbol.Press");
			Assert.False(offer);
			Assert.DoesNotContain("Starter Pack", Entries());
		}
	}
}
