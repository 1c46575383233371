/*
 * Provides the context menu for a chat player: Set tracks a transform at its right edge and
 * vertical middle, and the visit and report actions use the stored id before closing.
 */
using UnityEngine;

using com.torvinex.wolf.commands;
using com.torvinex.wolf.model;

public class ChatMessageContextOverlay : BaseContextMenuOverlay
{
	private string clide;

	private NotificationTO srcNotification;

	public void Set(Transform t, string clide, NotificationTO srcNotification = null)
	{
		UIWidget cachedWidget = t.GetComponent<UIWidget>();
		// The offset is the widget's width across and half its height down, or zero when there is
		// no UIWidget.
		Vector3 offsetVec = new Vector3(!cachedWidget ? 0 : cachedWidget.width, !cachedWidget ? 0 : (cachedWidget.height * -0.5f));
		Track(t, offsetVec);
		this.clide = clide;
		this.srcNotification = srcNotification;
	}
	public void VisitClicked()
	{
		comms.GetPlayerCommand.StartVisitCoroutine(clide);
		Close();
	}
	public void ReportClicked()
	{
		ReportDialog.Show(ReportDialog.ReportType.Player, clide, srcNotification);
		Close();
	}
}
