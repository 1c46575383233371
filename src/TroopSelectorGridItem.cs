using System;
using com.torvinex.wolf.config;
using UnityEngine;

/// <summary>
/// A tile of the troop grid: a troop with its power, whether it is selected and, in the research
/// lab, a badge when it can start its stage upgrade; or the front tile, which has no troop.
/// </summary>
public class TroopSelectorGridItem : MonoBehaviour {
	[SerializeField] UILabel troopName;
	[SerializeField] UILabel power;
	[SerializeField] UILabel selected;
	[SerializeField] RoosterSymbol rooster;

	TroopTemplate troop;
	Action<TroopTemplate> onClicked;

	public void Setup(TroopTemplate troop, Action<TroopTemplate> onClicked, TroopSelectorGridItemParameters parameters) {
		this.troop = troop;
		this.onClicked = onClicked;
		troopName.text = troop == null ? "" : troop.id;
		power.text = troop == null ? "" : TroopUtils.GetTroopPower(troop).ToString();
		Select(parameters.SelectedTroop);
		if (parameters.UseUpgradeRooster) {
			SetRoosterFormula(() => Session.Instance.Profile.Troops.FindStageUpgradeableTroops().Exists(t => t.troopId == troop.id) ? 1 : 0);
		}
	}

	public void UpdateForSelectedTroop(Action<TroopTemplate> action, TroopGridParams parms) {
		onClicked = action;
		Select(parms.selectedTroop);
	}

	public TroopTemplate GetTroopTemplate() {
		return troop;
	}

	public void SetRoosterFormula(Func<int> formula) {
		rooster.SetRoosterFormula(formula);
	}

	// The tile's button.
	public void OnClick() {
		onClicked(troop);
	}

	void Select(TroopTemplate selectedTroop) {
		selected.text = troop != null && troop == selectedTroop ? Lang.Tran("troop-selected", "Selected") : "";
	}
}
