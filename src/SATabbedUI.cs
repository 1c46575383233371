using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row of tab buttons, one of them active; the active one cannot be tapped again.
/// </summary>
public class SATabbedUI : MonoBehaviour {
	public List<ButtonSymbol> Tabs = new List<ButtonSymbol>();

	public event Action<int> TabChanged;

	public void SetActiveTab(int index) {
		for (int i = 0; i < Tabs.Count; i++) {
			Tabs[i].Enabled = i != index;
		}
		if (TabChanged != null) {
			TabChanged(index);
		}
	}
}
