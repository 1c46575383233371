using UnityEngine;

/// <summary>
/// A table of UI rows made from pooled prefab instances.
/// </summary>
public class SAPooledUITable : MonoBehaviour {
}
