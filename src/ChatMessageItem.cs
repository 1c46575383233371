/*
 * Shows one chat message with the sender emblem, time, text and an optional call-to-action button.
 * Populate fills the widgets from a ChatNotification and has to run before any click, because both
 * click handlers read the stored notification. Clicking the body opens a context overlay for the
 * sender, and the button runs the notification's actions.
 */
using UnityEngine;

public class ChatMessageItem : MonoBehaviour
{
	[SerializeField]
	private EmblemSymbol emblem;

	[SerializeField]
	private UILabel senderLbl;

	[SerializeField]
	public UILabel timeLbl;

	[SerializeField]
	public UILabel messageLbl;

	[SerializeField]
	public UIWidget hitColliderStretch;

	[SerializeField]
	private ButtonSymbol ctaButton;

	[SerializeField]
	private ChatMessageContextOverlay contextOverlayPrefab;

	private ChatNotification chatNotification;

	void Start()
	{
		if (hitColliderStretch)
		{
			hitColliderStretch.gameObject.AddComponent<ButtonSymbolMessage>().OnClickAction = OnClicked;
		}
		if (ctaButton)
		{
			ctaButton.OnClick += HandleCtaOnClick;
		}
	}

	public void Populate(ChatNotification chatNotification)
	{
		this.chatNotification = chatNotification;

		if (senderLbl)
		{
			senderLbl.text = chatNotification.SenderName;
		}

		chatNotification.PopulateTimeAgo(timeLbl);

		if (messageLbl)
		{
			// BBCode parsing is switched per message, so markup renders only when the notification
			// allows it.
			messageLbl.supportEncoding = chatNotification.CanUseBbCode();
			messageLbl.text = chatNotification.Message;
			if (messageLbl.height < (messageLbl.fontSize * 2))
			{
				messageLbl.text = messageLbl.text + "\n";
			}
			messageLbl.ProcessText();
		}
		if (emblem) 
		{
			// The emblem uses the sender's flag when present, otherwise the alliance flag when the
			// active channel is alliance-scoped and the user is in an alliance, and otherwise it
			// is hidden.
			if (chatNotification.SenderFlag != null)
			{
				emblem.Setup(chatNotification.SenderFlag, chatNotification.SenderClide);
				emblem.gameObject.SetActive(true);
			}
			else if (Session.Instance.Chat.ActiveChannel != null
				&& Session.Instance.Chat.ActiveChannel.Scope == com.torvinex.wolf.model.ChatTO.Scope.Alliance
				&& UserProfile.Current.InAlliance)
			{
				emblem.Setup(UserProfile.Current.Alliance.Info.Flag);
				emblem.gameObject.SetActive(true);
			}
			else
			{
				emblem.gameObject.SetActive(false);
			}
		}
		if (ctaButton) 
		{
			if (chatNotification.HasActions())
			{
				string label;
				// The button text depends only on the first action's type, yet every action still
				// runs on click.
				if (chatNotification.Actions[0] is com.torvinex.wolf.config.ShowReplayAction)
				{
					label = Lang.Tran("chat-showreplay", "Show Replay");
				}
				else
				{
					label = Lang.Tran("chat-show", "Show");
				}
				ctaButton.SetText(label);
				ctaButton.Enable();
			}
			else 
			{
				// With no actions the button is cleared and disabled rather than hidden.
				ctaButton.SetText(string.Empty);
				ctaButton.Disable();
			}
		}
		if (hitColliderStretch)
		{
			hitColliderStretch.Update();
			UIUtils.UpdateAllAnchors(gameObject);
			UIUtils.UpdateAllAnchors(gameObject);
		}
	}
	private void OnClicked()
	{
		// No overlay opens for the user's own messages, for senders with an empty id, or when no
		// prefab is set.
		if (chatNotification != null && !string.IsNullOrEmpty(chatNotification.SenderClide) && chatNotification.SenderClide != UserProfile.Current.Clide && contextOverlayPrefab)
		{
			ChatMessageContextOverlay contextOverlay = RootUI.AddPrefab<ChatMessageContextOverlay>(contextOverlayPrefab.gameObject);
			contextOverlay.Set(!hitColliderStretch ? transform : hitColliderStretch.transform, chatNotification.SenderClide, chatNotification.SrcNotificationTo);
		}
	}
	private void HandleCtaOnClick(ButtonSymbol obj)
	{
		Debug.Log("CTA");
		if (chatNotification != null && chatNotification.Actions != null) 
		{
			Debug.Log("Actions " + chatNotification.Actions.Length);
			// The whole action array goes to the session's action runner in a single call.
			Session.Instance.Actions.Run(chatNotification.Actions);
		}
	}
}
