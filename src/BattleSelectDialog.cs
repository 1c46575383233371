/// <summary>
/// The world map: choose a PVP opponent or a campaign battle.
/// </summary>
public class BattleSelectDialog : BaseDialog {
	public static void Show(bool pvp, bool campaign = false) {
		Open<BattleSelectDialog>();
	}
}
