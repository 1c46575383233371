using com.torvinex.wolf.model;
using UnityEngine;

/// <summary>
/// A player's flag, drawn by its emblem sprite.
/// </summary>
public class EmblemSymbol : MonoBehaviour {
	public UISprite emblem;

	public void Setup(FlagTO flag) {
		emblem.spriteName = flag == null ? string.Empty : flag.emblem;
	}
}
