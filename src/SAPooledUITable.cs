using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A vertical table of cells made by a populator from pooled instances. Unless all cells are
/// generated at once, one page is made now and a page more each frame.
/// </summary>
public class SAPooledUITable : MonoBehaviour {
	public float CellHeight = 100f;
	public int PageSize = 6;

	// Keep cells that are not in use (inactive) in the pool, instead of destroying them.
	public bool KeepInvisible { get; set; }
	public bool GenerateAllCellsFromStart { get; set; }

	readonly List<KeyValuePair<Component, Component>> pool = new List<KeyValuePair<Component, Component>>();
	readonly List<GameObject> cells = new List<GameObject>();
	Func<int, GameObject> make;
	int count;

	public void Populate<T>(Func<SAPooledUITable, T, int, GameObject> populator, IList<T> items) {
		foreach (GameObject cell in cells) {
			cell.SetActive(false);
		}
		cells.Clear();
		make = i => populator(this, items[i], i);
		count = items.Count;
		Generate(GenerateAllCellsFromStart ? count : PageSize);
	}

	void Update() {
		if (cells.Count < count) {
			Generate(PageSize);
		}
	}

	void Generate(int n) {
		while (n-- > 0 && cells.Count < count) {
			cells.Add(make(cells.Count));
		}
		if (cells.Count == count && !KeepInvisible) {
			pool.RemoveAll(p => {
				bool unused = !p.Value.gameObject.activeSelf;
				if (unused) {
					Destroy(p.Value.gameObject);
				}
				return unused;
			});
		}
		Refresh();
	}

	// An unused instance made from the prefab, else a new one in the table.
	public T GetPooledInstance<T>(T prefab) where T : Component {
		foreach (KeyValuePair<Component, Component> p in pool) {
			if (p.Key == prefab && !p.Value.gameObject.activeSelf) {
				p.Value.gameObject.SetActive(true);
				return (T) p.Value;
			}
		}
		T instance = Instantiate(prefab);
		instance.transform.SetParent(transform);
		pool.Add(new KeyValuePair<Component, Component>(prefab, instance));
		return instance;
	}

	// Lays the cells out top down.
	public void Refresh() {
		for (int i = 0; i < cells.Count; i++) {
			cells[i].transform.localPosition = new Vector3(0, -i * CellHeight, 0);
		}
	}
}
