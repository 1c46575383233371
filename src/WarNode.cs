/// <summary>
/// A node of the war map, held by a player.
/// </summary>
public class WarNode {
	public string id;
	public string clide;
}
