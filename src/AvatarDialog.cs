/// <summary>
/// Where the player makes their avatar (this build has no legacy flag creator).
/// </summary>
public class AvatarDialog : BaseDialog {
	public static void ShowAvatarOrLegacyFlagCreator() {
		Open<AvatarDialog>();
	}
}
