using UnityEngine;

/// <summary>
/// The HUD's side bar of shortcuts, made once on the HUD that shows first.
/// </summary>
public static class SideBar {
	static GameObject bar;

	public static void EnsureInit(GameObject hud) {
		if (!bar) {
			bar = new GameObject("SideBar");
			bar.transform.SetParent(hud.transform);
		}
	}
}
