using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A vertical table of rows made by a populator. A row is built when it comes within the view
/// (widened by CustomPopulateRegionBounding), placed one row height under the last and named by its
/// index; repopulating returns the rows to pools kept per prefab for GetPooledInstance to reuse.
/// </summary>
public class SAPooledUITable : MonoBehaviour {
	[SerializeField] UIScrollView scrollView;
	[SerializeField] float rowHeight = 160f;
	[SerializeField] float viewHeight = 640f;

	readonly Dictionary<int, GameObject> rows = new Dictionary<int, GameObject>();
	readonly Dictionary<GameObject, Component> origins = new Dictionary<GameObject, Component>();
	readonly Dictionary<Component, Stack<GameObject>> pools = new Dictionary<Component, Stack<GameObject>>();
	Func<int, GameObject> build;
	int count;

	public float CustomPopulateRegionBounding { get; set; }

	// Its transform's y is how far the table is scrolled down.
	public UIScrollView ScrollView {
		get { return scrollView; }
	}

	public void Populate<T>(Func<SAPooledUITable, T, int, GameObject> populator, IList<T> items) {
		foreach (GameObject row in rows.Values) {
			row.SetActive(false);
			pools[origins[row]].Push(row);
		}
		rows.Clear();
		build = i => populator(this, items[i], i);
		count = items.Count;
		Fill(0);
	}

	// A free instance of the prefab from its pool, else a new one.
	public T GetPooledInstance<T>(T prefab) where T : Component {
		Stack<GameObject> pool;
		if (!pools.TryGetValue(prefab, out pool)) {
			pools[prefab] = pool = new Stack<GameObject>();
		}
		if (pool.Count > 0) {
			GameObject free = pool.Pop();
			free.SetActive(true);
			return free.GetComponent<T>();
		}
		T made = Instantiate(prefab);
		made.transform.SetParent(transform);
		origins[made.gameObject] = prefab;
		return made;
	}

	// Builds the first rows now, in view or not.
	public void PrePopulateCells(int count) {
		Fill(count);
	}

	public void ScrollToIndex(int index) {
		scrollView.transform.localPosition = new Vector3(0, index * rowHeight);
		Fill(0);
	}

	void Fill(int ahead) {
		float top = scrollView.transform.localPosition.y - CustomPopulateRegionBounding;
		float bottom = top + viewHeight + 2 * CustomPopulateRegionBounding;
		for (int i = 0; i < count; i++) {
			if (!rows.ContainsKey(i) && (i < ahead || ((i + 1) * rowHeight > top && i * rowHeight < bottom))) {
				GameObject row = rows[i] = build(i);
				row.name = i.ToString();
				row.transform.SetParent(transform);
				row.transform.localPosition = new Vector3(0, -i * rowHeight);
			}
		}
	}
}
