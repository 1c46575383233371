using UnityEngine;

/// <summary>
/// A resource's amount on the HUD.
/// </summary>
public class ResourceAmountSymbol : MonoBehaviour {}
