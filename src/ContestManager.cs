using UnityEngine;

/// <summary>
/// The contests the player takes part in.
/// </summary>
public class ContestManager {
	public WarContest War { get; } = new WarContest();

	// A display for each contest running for the player: the war while the alliance has progress in one.
	public void PopulateCanvasDisplays(UIWidget area) {
		if (War.MyProgress != null) {
			UILabel war = new GameObject("WarContest").AddComponent<UILabel>();
			war.transform.SetParent(area.transform);
			war.text = Lang.Tran("contest-war", "Alliance War");
		}
	}
}
