using com.torvinex.wolf.config;

/// <summary>
/// A building on a tile of the world: its template and its building work.
/// </summary>
public class TileEntity {
	public BuildingTemplate TemplateAsBuilding { get; private set; }
	public EntityBuilding Building { get; private set; }

	public TileEntity(BuildingTemplate template, EntityBuilding building) {
		TemplateAsBuilding = template;
		Building = building;
	}
}
