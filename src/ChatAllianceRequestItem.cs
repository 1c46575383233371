/*
 * Shows one alliance membership request in chat, with approve and decline buttons for members
 * whose role allows approving joiners. Set fills the text, portrait and time, then UpdateButtons
 * picks the active holder widget and stores it in hitColliderStretch, and Update sizes this item's
 * widget to match it. Approving or declining goes through a dialog, marks the notification as
 * responded so the buttons switch off, and sends the command. Clicking the body opens a context
 * overlay for the requesting player.
 */
using UnityEngine;
using com.torvinex.wolf.model;

public class ChatAllianceRequestItem : MonoBehaviour
{
	[SerializeField]
	private UILabel label;

	[SerializeField]
	private UILabel nameLabel;

	[SerializeField]
	private ButtonSymbol visitButton;

	[SerializeField]
	private UIWidget hitColliderStretch;

	[SerializeField]
	private ButtonSymbol approveButton;

	[SerializeField]
	private ButtonSymbol declineButton;

	[SerializeField]
	private UIWidget withButtonsHolder;

	[SerializeField]
	private UIWidget withoutButtonsHolder;

	[SerializeField]
	private EmblemSymbol portrait;

	[SerializeField]
	private ChatMessageContextOverlay contextOverlayPrefab;

	[SerializeField] 
	private UILabel timeLbl;

	/// <summary>
	/// This is the notification last passed to Set; the click handlers read its membership, so Set
	/// has to run before them.
	/// </summary>
	private AllianceMembershipNotification notification;

	private UIWidget CachedWidget;

	/// <summary>
	/// Once UpdateButtons sets this flag, Update copies the active holder's size onto this widget
	/// every frame.
	/// </summary>
	private bool needsUpdate = false;

	void Start()
	{
		CachedWidget = GetComponent<UIWidget>();
		if (withButtonsHolder)
		{
			// Both holders send clicks to OnClicked, so whichever holder is visible opens the
			// context overlay.
			withButtonsHolder.gameObject.AddMissingComponent<ButtonSymbolMessage>().OnClickAction = OnClicked;
		}
		if (withoutButtonsHolder)
		{
			withoutButtonsHolder.gameObject.AddMissingComponent<ButtonSymbolMessage>().OnClickAction = OnClicked;
		}
		if (approveButton && approveButton.InternalCollider)
		{
			// This lets a drag that starts on a button still scroll the surrounding scroll view.
			approveButton.InternalCollider.gameObject.AddMissingComponent<UIDragScrollView>();
		}
		if (declineButton && declineButton.InternalCollider)
		{
			declineButton.InternalCollider.gameObject.AddMissingComponent<UIDragScrollView>();
		}
	}
	public void Set(AllianceMembershipNotification notification)
	{
		this.notification = notification;
		string txt = notification.GetDisplayString();
		if (label)
		{
			label.text = txt;
			// A label shorter than two font heights gets a trailing newline before ProcessText
			// measures it again.
			if (label.height < (label.fontSize * 2))
			{
				label.text = label.text + "\n";
			}
			label.ProcessText();
		}
		if (portrait)
		{
			if (notification.membership != null)
			{
				portrait.Setup(notification.membership.playerFlag, notification.membership.clide);
			}
		}
		notification.PopulateTimeAgo(timeLbl);
		UpdateButtons();
		// hitColliderStretch now points at the holder that UpdateButtons chose, so anchors are
		// refreshed after the layout changes.
		if (hitColliderStretch)
		{
			hitColliderStretch.Update();
			UIUtils.UpdateAllAnchors(gameObject);
		}
	}
	public void ApproveClicked()
	{
		if (HasPermission())
		{
			BasicDialog.DialogData data = new BasicDialog.DialogData("title-headline-1")
			{
				Title = Lang.Tran("alliance-approve-confirm-title", "Confirm Approval"),
				Headline = Lang.Tran("alliance-approve-confirm-headline", "Confirm Kingdom member approval"),
				Body = Lang.Tran("alliance-approve-confirm")
			};
			BasicDialog dialog = BasicDialog.Show(data);
			dialog.AddButton(Lang.Tran("cancel"), null);
			// Only the confirm button acts, since cancel passes a null callback.
			dialog.AddButton(Lang.Tran("alliance-approve", "Approve"), delegate() {
				// Marking the notification as responded before sending makes UpdateButtons show
				// the holder without buttons and disable both buttons.
				notification.UserResponded = true;
				UpdateButtons();
				comms.ApproveMembershipCommand.Approve(notification.membership.clide);
			});
		}
		else
		{
			ShowNotAllowed();
		}
	}
	public void DeclineClicked()
	{
		if (HasPermission())
		{
			MessageEntryDialog messageEntry = MessageEntryDialog.Show(Lang.Tran("alliance-decline-msg", "Decline join request"), Lang.Tran("alliance-decline-msg-desc", string.Empty), Lang.Tran("alliance-decline", "Decline"), delegate (MessageEntryDialog dialog) {
				// Nothing changes unless the dialog was submitted; the typed text is sent along
				// with the decline.
				if (dialog.Submitted)
				{
					notification.UserResponded = true;
					UpdateButtons();
					comms.ApproveMembershipCommand.Decline(notification.membership.clide, dialog.InputValue);
				}
			});
			if (messageEntry)
			{
				// These limits are applied after Show returns, so an empty comment is allowed, up
				// to the configured maximum length.
				messageEntry.MinLength = 0;
				messageEntry.MaxLength = (int)Config.Globals.maxApproveMembershipCommentLength;
			}
		}
		else
		{
			ShowNotAllowed();
		}
	}
	private void ShowNotAllowed()
	{
		AllianceMember member = Session.Instance.Profile.AllianceMembership;
		if (member != null)
		{
			// The refusal text names the player's role in plural form; a player with no alliance
			// membership sees no dialog at all.
			string roleName = AllianceUtils.GetLocalisedRolePlural(member.Role);
			BasicDialog.DialogData data = new BasicDialog.DialogData("title-headline-2")
			{
				Title = Lang.Tran("alliance-approve-nopermission-title", "Kingdom Approval"),
				Headline = Lang.Tran("alliance-approve-nopermission-headline", "Sorry!"),
				Body = Lang.Tran("alliance-approve-nopermission", "role", roleName, "[role] can not respond to join requests.")
			};
			BasicDialog.Show(data);
		}
	}
	public void VisitClicked()
	{
		comms.GetPlayerCommand.StartVisitCoroutine(notification.membership.clide);
	}
	private void OnClicked()
	{
		// The overlay opens only when a prefab is assigned and the request has a non-empty player
		// id that is not the current user's.
		if (notification != null && notification.membership != null && !string.IsNullOrEmpty(notification.membership.clide) && notification.membership.clide != UserProfile.Current.Clide && contextOverlayPrefab)
		{
			ChatMessageContextOverlay contextOverlay = RootUI.AddPrefab<ChatMessageContextOverlay>(contextOverlayPrefab.gameObject);
			// The overlay anchors to the active holder when one is set, and otherwise to this
			// item's transform.
			contextOverlay.Set(!hitColliderStretch ? transform : hitColliderStretch.transform, notification.membership.clide, notification.SrcNotificationTo);
		}
	}
	private void UpdateButtons()
	{
		bool showButtons = false;
		// Buttons apply only to requests still in Requested status; any other status hides both
		// buttons.
		if (notification.membership != null && notification.membership.status == AllianceMembershipRequestTO.AllianceMembershipStatus.Requested)
		{
			if (notification.UserResponded)
			{
				GameObjectUtils.SetActiveIfExists(withButtonsHolder, false);
				GameObjectUtils.SetActiveIfExists(withoutButtonsHolder, true);
				if (approveButton)
				{
					approveButton.Disable();
				}
				if (declineButton)
				{
					declineButton.Disable();
				}
			}
			else
			{
				bool hasPermission = HasPermission();
				// Without permission, showButtons stays false, so the holder without buttons is
				// shown while both buttons are set to Disabled.
				showButtons = hasPermission;
				if (approveButton)
				{
					approveButton.gameObject.SetActive(true);
					approveButton.Enable();
					approveButton.SetState(hasPermission ? ButtonSymbol.ButtonState.Enabled : ButtonSymbol.ButtonState.Disabled);
				}
				if (declineButton)
				{
					declineButton.gameObject.SetActive(true);
					declineButton.Enable();
					declineButton.SetState(hasPermission ? ButtonSymbol.ButtonState.Enabled : ButtonSymbol.ButtonState.Disabled);
				}
			}
		}
		else
		{
			if (approveButton)
			{
				approveButton.gameObject.SetActive(false);
			}
			if (declineButton)
			{
				declineButton.gameObject.SetActive(false);
			}
		}
		GameObjectUtils.SetActiveIfExists(withButtonsHolder, showButtons);
		GameObjectUtils.SetActiveIfExists(withoutButtonsHolder, !showButtons);
		// Storing the visible holder here means Update and Set size and anchor against it.
		hitColliderStretch = (!showButtons) ? withoutButtonsHolder : withButtonsHolder;
		needsUpdate = true;
	}
	private bool HasPermission()
	{
		AllianceMember membership = Session.Instance.Profile.AllianceMembership;
		// This is true only for a member whose role exists and has approveJoiner set.
		return membership != null && membership.Role != null && membership.Role.approveJoiner;
	}
	void Update()
	{
		if (needsUpdate && hitColliderStretch != null && CachedWidget != null)
		{
			CachedWidget.width = hitColliderStretch.width;
			CachedWidget.height = hitColliderStretch.height;
		}
	}
}
