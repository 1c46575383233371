/*
 * FromJson reads the profile data into Data and wraps parts of it in the model objects. Name,
 * CastleLevel and the other pass-through properties read Data directly, so Rename shows at once in
 * Name. The home World is built from this profile on first use.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;

/// <summary>
/// The player's profile, made from the profile data the server (or the mocked profile) gives.
/// </summary>
public class UserProfile {
	/// <summary>
	/// IncludeFields lets the public fields of the transfer types be read, and the converter reads
	/// enum values written as their names.
	/// </summary>
	static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions {
		IncludeFields = true, Converters = { new JsonStringEnumConverter() }
	};

	TileWorld world;

	// The session's profile, or null when there is none.
	public static UserProfile Current {
		get { return Session.HasProfile ? Session.Instance.Profile : null; }
	}

	public ProfileTO Data { get; private set; }
	public PlayerRecords Records { get; private set; }
	public Alliance Alliance { get; private set; }
	public AllianceMember AllianceMembership { get; private set; }
	public PlayerTroops Troops { get; private set; }
	public UserTimelines Timelines { get; private set; }
	public PlayerScheduledItems ScheduledItems { get; private set; }
	public RoosterData RoosterData { get; } = new RoosterData();
	public PlayerResources Resources { get; private set; }
	public ProfileInfo Info { get; private set; }
	public PlayerStats Stats { get; private set; }
	public PlayerContests Contests { get; } = new PlayerContests();
	public SnsPreferenceTO snsPreferenceTO = new SnsPreferenceTO();

	public event Action NameChanged;
	public event Action AllianceMembershipChanged;

	public string Name {
		get { return Data.name; }
	}

	public int CastleLevel {
		get { return Data.castleLevel; }
	}

	public string Clide {
		get { return Data.clide; }
	}

	public ProfileExtraTO profileExtraTo {
		get { return Data.profileExtra; }
	}

	public bool InAlliance {
		get { return Alliance != null; }
	}

	public AllianceMembershipRequestTO MembershipRequest {
		get { return Data.membershipRequest; }
	}

	// The player's home world, made on first use.
	public TileWorld World {
		// WorldPlayerInfo reads Name, Data and Troops from this profile, so World can be used only
		// after FromJson has filled them. After that the same world is returned on every read.
		get { return world ?? (world = new TileWorld(new HomeWorldSetup(new WorldPlayerInfo(this)))); }
	}

	public static UserProfile FromJson(string json) {
		UserProfile profile = new UserProfile();
		profile.Data = JsonSerializer.Deserialize<ProfileTO>(json, jsonOptions);
		profile.Records = new PlayerRecords(profile.Data.defences);
		profile.Troops = new PlayerTroops(profile.Data.troops);
		profile.Timelines = new UserTimelines(profile.Data.timelines);
		profile.ScheduledItems = new PlayerScheduledItems(profile.Data.scheduledItems);
		profile.Resources = new PlayerResources(profile.Data.resources);
		// Info is given the Resources object built on the line above, so the two steps must stay
		// in this order.
		profile.Info = new ProfileInfo(profile.Data, profile.Resources);
		profile.Stats = new PlayerStats(profile.Data.stats);
		// With a null or empty allianceId, Alliance and AllianceMembership stay null and
		// InAlliance is false.
		if (!string.IsNullOrEmpty(profile.Data.allianceId)) {
			profile.Alliance = new Alliance(profile.Data.allianceId, profile.Data.allianceName);
			profile.Alliance.Info.Flag = profile.Data.allianceFlag;
			profile.AllianceMembership = new AllianceMember(Config.Shared.GetAllianceRoleConfigById(profile.Data.allianceRole));
		}
		// The attacks are added after Records has been built from the defences alone.
		profile.Records.Attacks.AddRange(profile.Data.attacks);
		return profile;
	}

	public FactionConfig GetFactionConfig() {
		return Array.Find(Config.Shared.factions, f => f.id == Data.faction);
	}

	// Uses up one of the renames left.
	public void Rename(string name) {
		Data.name = name;
		Data.nameChangesAvailable--;
		// NameChanged fires only after both fields have changed, so its handlers already see the
		// new Name.
		if (NameChanged != null) {
			NameChanged();
		}
	}

	public bool HasAlreadyRatedGame() {
		return profileExtraTo.rateGameConfirmed;
	}

	// The prompt comes back only after enough attacks from now on.
	public void DismissRateGame() {
		// The dismissal is stored as the Unix timestamp of the server's current time.
		profileExtraTo.rateGameDismissedTime = DateUtils.DateTimeToUnixTimeStamp(ServerTime.Instance.GetCurrentTime());
	}

	public void ConfirmRateGame() {
		profileExtraTo.rateGameConfirmed = true;
	}
}
