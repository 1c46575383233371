/// <summary>
/// An alliance's way through the war: the nodes it has reached, its leader's last.
/// </summary>
public class AllianceWarProgress {
	public string allianceId;
	public WarNode[] nodes = new WarNode[0];
}
