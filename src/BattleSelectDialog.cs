/// <summary>
/// The world map: choose a PVP opponent or a campaign battle.
/// </summary>
public class BattleSelectDialog : BaseDialog {
	public bool Pvp { get; private set; }
	public bool Campaign { get; private set; }

	public static void Show(bool pvp, bool campaign = false) {
		BattleSelectDialog dialog = Open<BattleSelectDialog>();
		dialog.Pvp = pvp;
		dialog.Campaign = campaign;
	}
}
