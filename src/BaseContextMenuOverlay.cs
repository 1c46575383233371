using UnityEngine;

/// <summary>
/// A menu over the UI that keeps itself at an offset from the transform it tracks.
/// </summary>
public class BaseContextMenuOverlay : MonoBehaviour {
	Transform target;
	Vector3 offset;

	protected void Track(Transform target, Vector3 offset) {
		this.target = target;
		this.offset = offset;
		LateUpdate();
	}

	void LateUpdate() {
		if (target) {
			transform.position = target.position + offset;
		}
	}

	public void Close() {
		Destroy(gameObject);
	}
}
