using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A building panel showing the building's level and the upgrade to the next one.
/// </summary>
public class CanvasContextUpgrade : CanvasContextBase {
	[SerializeField] protected UILabel ItemLevelLabel;
	[SerializeField] protected UILabel ItemDescLabel;

	public override void Populate(TileEntity entity) {
		base.Populate(entity);
		// A building being built has the template of the level it is built to.
		int level = buildingTemplate.level - (entity.Building.BeingBuilt ? 1 : 0);
		ItemLevelLabel.text = Lang.Tran("building-level", new Dictionary<string, string> { { "level", level.ToString() } }, "Level [level]");
		ItemDescLabel.text = Lang.Tran("building-upgrade", new Dictionary<string, string> { { "level", (level + 1).ToString() } }, "Upgrade to level [level]");
	}
}
