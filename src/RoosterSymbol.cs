using System;
using UnityEngine;

/// <summary>
/// A badge showing a count that its formula works out anew every frame.
/// </summary>
public class RoosterSymbol : MonoBehaviour {
	[SerializeField] UILabel count;

	Func<int> formula;

	public void SetRoosterFormula(Func<int> formula) {
		this.formula = formula;
		Update();
	}

	void Update() {
		if (formula != null) {
			count.text = formula().ToString();
		}
	}
}
