using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A table of cells made from a prefab; cells are kept and reused when it is filled again.
/// </summary>
public class SAPooledUITable : MonoBehaviour {
	readonly List<Component> cells = new List<Component>();

	public void Populate<TComp, TItem>(TComp prefab, IList<TItem> items, Action<TComp, TItem> setup) where TComp : Component {
		for (int i = 0; i < items.Count; i++) {
			if (i == cells.Count) {
				cells.Add(NGUITools.AddChild(gameObject, prefab.gameObject).GetComponent<TComp>());
			}
			cells[i].gameObject.SetActive(true);
			setup((TComp) cells[i], items[i]);
		}
		for (int i = items.Count; i < cells.Count; i++) {
			cells[i].gameObject.SetActive(false);
		}
	}
}
