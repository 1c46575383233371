using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A vertical table of rows made by a populator from pooled instances, each named by its index.
/// Unless all rows are generated at once, one page is made now and a page more each frame;
/// scrolling makes the rows in view (widened by CustomPopulateRegionBounding) at once.
/// </summary>
public class SAPooledUITable : MonoBehaviour {
	[SerializeField] UIScrollView scrollView;
	public float CellHeight = 160f;
	public int PageSize = 6;

	// Keep rows that are not in use (inactive) in the pool, instead of destroying them.
	public bool KeepInvisible { get; set; }
	public bool GenerateAllCellsFromStart { get; set; }
	public float CustomPopulateRegionBounding { get; set; }

	// Its transform's y is how far the table is scrolled down.
	public UIScrollView ScrollView {
		get { return scrollView; }
	}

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

	// A row for each item from a pooled instance of the prefab, set up with its item.
	public void Populate<TComp, TItem>(TComp prefab, IList<TItem> items, Action<TComp, TItem> setup) where TComp : Component {
		Populate<TItem>((table, item, i) => {
			TComp cell = GetPooledInstance(prefab);
			setup(cell, item);
			return cell.gameObject;
		}, items);
	}

	void Update() {
		if (cells.Count < count) {
			Generate(PageSize);
		}
	}

	// Builds the first rows now.
	public void PrePopulateCells(int count) {
		Generate(count - cells.Count);
	}

	public void ScrollToIndex(int index) {
		scrollView.transform.localPosition = new Vector3(0, index * CellHeight, 0);
		Generate(index + (int) Math.Ceiling((Screen.height + CustomPopulateRegionBounding) / CellHeight) - cells.Count);
	}

	void Generate(int n) {
		while (n-- > 0 && cells.Count < count) {
			GameObject cell = make(cells.Count);
			cell.name = cells.Count.ToString();
			cell.transform.SetParent(transform);
			cells.Add(cell);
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

	// Lays the rows out top down.
	public void Refresh() {
		for (int i = 0; i < cells.Count; i++) {
			cells[i].transform.localPosition = new Vector3(0, -i * CellHeight, 0);
		}
	}
}
