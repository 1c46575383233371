/*
 * Tests for the chat message and alliance join-request rows, run against a game server started per
 * test. Each test goes online first, builds rows through the host and drives their buttons, menus
 * and dialogs. It calls RunUntilSettled before checking the UI or the second player's profile,
 * which is fetched from the server over HTTP. Dispose stops the server after each test.
 */
using System;
using System.Linq;
using System.Net.Http;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;
using UnityEngine;
using Xunit;
using State = ButtonSymbol.ButtonState;
using Status = com.torvinex.wolf.model.AllianceMembershipRequestTO.AllianceMembershipStatus;

namespace Tests {
	public class ChatTests : IDisposable {
		readonly Host host = new Host(line => {});
		/// <summary>
		/// Captured once, so timestamps built from it give fixed relative labels such as "5m ago".
		/// </summary>
		readonly long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		GameServer server;

		// Online as Orion (an alliance leader) or as Vega (a member who may not approve).
		void Online(string cinta = "c0ffee") {
			server = host.StartServer();
			host.Set("EmailAccess=me@example.com");
			host.Set("AuthSettings.Cinta=" + cinta);
			host.Start("Main", false);
		}

		public void Dispose() {
			server?.Dispose();
		}

		static T Child<T>(Component row, string name) where T : Component {
			// Inactive children are searched too, so tests can assert that a hidden button is
			// inactive; First throws if no child has the name.
			return row.GetComponentsInChildren<T>(true).First(c => c.name == name);
		}

		static T Dialog<T>() {
			// Single throws unless exactly one dialog is open, which also checks that no extra
			// dialog is stacked.
			return (T) (object) RootUI.Instance.Dialogs.Single();
		}

		static ChatMessageContextOverlay[] Menus {
			get { return RootUI.Instance.GetComponentsInChildren<ChatMessageContextOverlay>(); }
		}

		ChatMessageItem Message(ChatNotification message) {
			ChatMessageItem row = host.AddRow<ChatMessageItem>();
			row.Populate(message);
			// Settling lets the row's pending work finish before a test reads it.
			host.RunUntilSettled();
			return row;
		}

		ChatMessageItem Message(string clide, params BaseAction[] actions) {
			// The sender's clide decides the menu: rows from "p1" open none, while "p2" is the
			// player whose profile is checked.
			return Message(new ChatNotification(new NotificationTO { time = now - 300, senderClide = clide, senderName = "Nova", message = "Hi", actions = actions }));
		}

		ChatAllianceRequestItem Request(Status status = Status.Requested) {
			ChatAllianceRequestItem row = host.AddRow<ChatAllianceRequestItem>();
			// The request concerns "p2", so approving or declining it shows up in NovasProfile.
			row.Set(new AllianceMembershipNotification(new NotificationTO { time = now, membership = new AllianceMembershipRequestTO { status = status, clide = "p2", playerName = "Nova" } }));
			host.RunUntilSettled();
			return row;
		}

		string NovasProfile() {
			// Blocks on the result; tests match substrings of the returned JSON rather than
			// parsing it.
			return new HttpClient().GetStringAsync(server.Url + "/player?clide=p2").Result;
		}

		[Fact]
		public void MessageRowShowsItselfAndRunsItsActions() {
			Online();
			ChatNotification message = new ChatNotification(new NotificationTO { time = now - 300, senderName = "Base report", message = "Hi", actions = new BaseAction[] { new ShowReplayAction { battle_id = "d1" } } });
			ChatMessageItem row = Message(message);
			Assert.Equal("Base report", Child<UILabel>(row, "senderLbl").text);
			// The message is 300 seconds old, which shows as "5m ago".
			Assert.Equal("5m ago", Child<UILabel>(row, "timeLbl").text);
			Assert.Equal("Hi\n", Child<UILabel>(row, "messageLbl").text);
			Assert.True(Child<UILabel>(row, "messageLbl").supportEncoding);
			Assert.False(Child<EmblemSymbol>(row, "emblem").gameObject.activeSelf);
			// The symbol depends on the active channel when the row is populated, so the row is
			// populated again after the channel changes.
			Session.Instance.Chat.ActiveChannel = new ChatChannel(ChatTO.Scope.Alliance);
			row.Populate(message);
			Assert.Equal("wolf", Child<UISprite>(row, "symbol").spriteName);
			ButtonSymbol show = Child<ButtonSymbol>(row, "ctaButton");
			Assert.Equal("Show Replay", Child<UILabel>(show, "label").text);
			show.Press();
			host.RunUntilSettled();
			Assert.Equal("Raider", Assert.IsType<ReplayWorldSetup>(WorldView.Current.World.Setup).Attacker.Name);
		}

		[Fact]
		public void RequestRowApprovesAfterAsking() {
			Online();
			ChatAllianceRequestItem row = Request();
			ButtonSymbol approve = Child<ButtonSymbol>(row, "approveButton");
			Assert.True(Child<UIWidget>(row, "withButtonsHolder").gameObject.activeSelf);
			row.ApproveClicked();
			// The first click only asks for confirmation, so the button stays enabled.
			Assert.Equal(State.Enabled, approve.State);
			Dialog<BasicDialog>().Press("Approve");
			host.RunUntilSettled();
			// The button is disabled only after the confirmed approval settles.
			Assert.Equal(State.Disabled, approve.State);
			Assert.Contains("\"status\":\"Approved\"", NovasProfile());
		}

		[Fact]
		public void MenuAtRowEdgeVisitsAndReports() {
			Online();
			ChatMessageItem row = Message("p2");
			Assert.False(Child<UILabel>(row, "messageLbl").supportEncoding);
			Child<ButtonSymbolMessage>(row, "hitColliderStretch").OnClick();
			// The context menu opens at a fixed point, (100, -50).
			Assert.Equal(new Vector3(100, -50), Menus.Single().transform.position);
			Menus.Single().ReportClicked();
			Assert.Equal("Report Nova?\n\"Hi\"", Dialog<ReportDialog>().message.text);
			// Opening the report dialog closes the menu.
			Assert.Empty(Menus);
			Dialog<ReportDialog>().ConfirmClicked();
			host.RunUntilSettled();
			Assert.Empty(RootUI.Instance.Dialogs);
			Assert.Contains("\"reports\":[{\"message\":\"Hi\"}]", NovasProfile());
			Child<ButtonSymbolMessage>(row, "hitColliderStretch").OnClick();
			Menus.Single().VisitClicked();
			host.RunUntilSettled();
			Assert.Equal("Home world of Nova", WorldView.Current.World.Setup.ToString());
		}

		[Fact]
		public void ButtonsByStatusAndPermission() {
			Online("d00d");
			ChatAllianceRequestItem row = Request();
			Assert.Equal(State.Disabled, Child<ButtonSymbol>(row, "declineButton").State);
			Assert.True(Child<UIWidget>(row, "withoutButtonsHolder").gameObject.activeSelf);
			row.DeclineClicked();
			// Without permission, decline opens an explanation instead of the comment entry.
			Assert.Equal("Members can not respond to join requests.", Dialog<BasicDialog>().message.text);
			Assert.False(Child<ButtonSymbol>(Request(Status.Approved), "approveButton").gameObject.activeSelf);
			row = host.AddRow<ChatAllianceRequestItem>();
			// This notification has no membership, so no buttons are shown.
			row.Set(new AllianceMembershipNotification(new NotificationTO { time = now, message = "Hi" }));
			Assert.False(Child<ButtonSymbol>(row, "approveButton").gameObject.activeSelf);
			Assert.True(Child<UIWidget>(row, "withoutButtonsHolder").gameObject.activeSelf);
		}

		[Fact]
		public void NoMenuOnOwnRows() {
			Online();
			Child<ButtonSymbolMessage>(Message("p1"), "hitColliderStretch").OnClick();
			Assert.Empty(Menus);
		}

		[Fact]
		public void CancelledDeclineLeavesRequestThenCommentSent() {
			Online();
			ChatAllianceRequestItem row = Request();
			row.DeclineClicked();
			// The decline comment may be at most 140 characters long.
			Assert.Equal(140, Dialog<MessageEntryDialog>().MaxLength);
			Dialog<MessageEntryDialog>().Close();
			host.RunUntilSettled();
			// Closing the entry dialog cancels the decline, leaving the button enabled and the
			// status Requested.
			Assert.Equal(State.Enabled, Child<ButtonSymbol>(row, "declineButton").State);
			Assert.Contains("\"status\":\"Requested\"", NovasProfile());
			row.DeclineClicked();
			Dialog<MessageEntryDialog>().input.value = "Not now";
			Dialog<MessageEntryDialog>().Submit();
			host.RunUntilSettled();
			Assert.Contains("\"status\":\"Declined\"", NovasProfile());
			Assert.Contains("\"comment\":\"Not now\"", NovasProfile());
		}
	}
}
