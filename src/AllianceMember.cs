using com.torvinex.wolf.config;

/// <summary>
/// The player's place in their alliance.
/// </summary>
public class AllianceMember {
	public AllianceRole Role { get; private set; }

	public AllianceMember(AllianceRole role) {
		Role = role;
	}
}
