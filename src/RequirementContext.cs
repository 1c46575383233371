using com.torvinex.wolf.config;

/// <summary>
/// The player and the building that requirements are evaluated for.
/// </summary>
public class RequirementContext {
	public readonly UserProfile Profile;
	public BuildingTemplate Target;

	public RequirementContext(UserProfile profile) {
		Profile = profile;
	}
}
