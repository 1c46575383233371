using UnityEngine;

/// <summary>
/// UI shown over an object of the world; placing it on screen is the world renderer's part.
/// </summary>
public class WorldTrackingUI : MonoBehaviour {
}
