using com.torvinex.wolf.model;
using UnityEngine;

/// <summary>
/// A flag: its symbol over its background; no flag shows neither.
/// </summary>
public class EmblemSymbol : MonoBehaviour {
	[SerializeField] UISprite symbol;
	[SerializeField] UISprite background;

	// clide names the flag's owner when the flag is a player's.
	public void Setup(FlagTO flag, string clide = null) {
		symbol.spriteName = flag == null ? null : flag.symbol;
		background.spriteName = flag == null ? null : flag.background;
	}
}
