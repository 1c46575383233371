using System;
using System.Linq;

/// <summary>
/// The alliance war's raid map: the nodes of the player's alliance, the leader's last. Closing tells
/// whether the player stays in the war screens.
/// </summary>
public class AllianceLeagueRaidDialog : BaseDialog {
	public UILabel nodesLabel;

	public event Action<bool> OnClosedDialog;

	WarNode[] Nodes {
		get { return Session.Instance.Contests.War.MyProgress.nodes; }
	}

	protected override void Start() {
		base.Start();
		WarNode leader = Nodes.Last();
		nodesLabel.text = string.Join(", ", Nodes.Select(n => n == leader ? Lang.Tran("war-leader-node", "id", n.id, "[id] (leader)") : n.id));
	}

	// Loads the node's player and attacks them for the node.
	public void Attack(string nodeId) {
		WarNode node = Array.Find(Nodes, n => n.id == nodeId);
		Close(true);
		comms.GetPlayerCommand.Fetch(node.clide, defender => Session.Instance.Scenes.GoToWorldSetup(
			new PVPWorldSetup(new WorldPlayerInfo(Session.Instance.Profile), new WorldPlayerInfo(defender), node.id)));
	}

	public void Close(bool stay) {
		Close();
		if (OnClosedDialog != null) {
			OnClosedDialog(stay);
		}
	}
}
