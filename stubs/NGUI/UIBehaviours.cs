// Stand-in for NGUI's UIScrollView, UIAnchor and UIDragScrollView: components that keep their settings; nothing scrolls or moves.
using UnityEngine;

public class UIScrollView : MonoBehaviour {
	public bool iOSDragEmulation = true;
}

public class UIAnchor : MonoBehaviour {
}

public class UIDragScrollView : MonoBehaviour {
}
