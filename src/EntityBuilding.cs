/// <summary>
/// A building's work: its construction, or an upgrade, lasting until workEnd (unix seconds).
/// </summary>
public class EntityBuilding {
	readonly long workEnd;
	readonly bool upgrade;

	public EntityBuilding(long workEnd, bool upgrade) {
		this.workEnd = workEnd;
		this.upgrade = upgrade;
	}

	public bool BeingBuilt {
		get { return !upgrade && Working; }
	}

	public bool BeingUpgraded {
		get { return upgrade && Working; }
	}

	bool Working {
		get { return DateUtils.UnixTimeStampToDateTime(workEnd) > ServerTime.Instance.GetCurrentTime(); }
	}
}
