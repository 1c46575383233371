using System.Text.Json;
using System.Text.Json.Serialization;
using com.torvinex.wolf.model;

/// <summary>
/// The player's profile, made from the profile data the server (or the mocked profile) gives.
/// </summary>
public class UserProfile {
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

	public string Name {
		get { return Data.name; }
	}

	public string Clide {
		get { return Data.clide; }
	}

	public int Level {
		get { return Data.level; }
	}

	public bool InAlliance {
		get { return Alliance != null; }
	}

	public AllianceMembershipRequestTO MembershipRequest {
		get { return Data.membershipRequest; }
	}

	// The player's home world, made on first use.
	public TileWorld World {
		get { return world ?? (world = new TileWorld(new HomeWorldSetup(new WorldPlayerInfo(this)))); }
	}

	public static UserProfile FromJson(string json) {
		UserProfile profile = new UserProfile();
		profile.Data = JsonSerializer.Deserialize<ProfileTO>(json, jsonOptions);
		profile.Records = new PlayerRecords(profile.Data.defences);
		profile.Troops = new PlayerTroops(profile.Data.troops);
		if (!string.IsNullOrEmpty(profile.Data.allianceId)) {
			profile.Alliance = new Alliance(profile.Data.allianceId, profile.Data.allianceName);
			profile.Alliance.Info.Flag = profile.Data.allianceFlag;
			profile.AllianceMembership = new AllianceMember(Config.Shared.GetAllianceRoleConfigById(profile.Data.allianceRole));
		}
		return profile;
	}
}
