/// <summary>
/// An alliance of players.
/// </summary>
public class Alliance {
	public string Id { get; private set; }
	public string Name { get; private set; }
	public AllianceInfo Info { get; } = new AllianceInfo();

	public Alliance(string id, string name) {
		Id = id;
		Name = name;
	}
}
