using UnityEngine;

/// <summary>
/// One row of the troop grid (or a header row): up to MaxSlotCount items side by side in its slot
/// grid. Slots keep their items across reuse, replacing one only for another prefab.
/// </summary>
public class TroopSelectorGridSection : MonoBehaviour {
	[SerializeField] UIGrid slots;
	[SerializeField] int maxSlotCount = 3;

	TroopSelectorGridItem[] items;
	TroopSelectorGridItem[] prefabs;

	public int MaxSlotCount {
		get { return maxSlotCount; }
	}

	public TroopSelectorGridItem GetItem(TroopSelectorGridItem prefab, int index) {
		if (items == null) {
			items = new TroopSelectorGridItem[maxSlotCount];
			prefabs = new TroopSelectorGridItem[maxSlotCount];
		}
		if (!items[index] || prefabs[index] != prefab) {
			if (items[index]) {
				Destroy(items[index].gameObject);
			}
			items[index] = Instantiate(prefab);
			prefabs[index] = prefab;
			slots.AddChild(items[index].transform);
		}
		items[index].gameObject.SetActive(true);
		return items[index];
	}

	// Hides the slot's item.
	public void ClearItem(int index) {
		if (items != null && items[index]) {
			items[index].gameObject.SetActive(false);
		}
	}
}
