using com.torvinex.wolf.model;

/// <summary>
/// What an alliance shows of itself.
/// </summary>
public class AllianceInfo {
	public FlagTO Flag { get; set; }
}
