using UnityEngine;

/// <summary>
/// A stack of toasts on the HUD: toasts are added to it, shown now or after a delay, and removed.
/// </summary>
public class ToastStacker : MonoBehaviour {
	public Toast AddToast(GameObject toast) {
		return ScheduleToast(toast, 0);
	}

	public Toast ScheduleToast(GameObject toast, float delay) {
		toast.transform.SetParent(transform);
		Toast added = toast.GetComponent<Toast>();
		added.AppearAfter(delay);
		return added;
	}

	public void RemoveToast(GameObject toast) {
		Destroy(toast);
	}
}
