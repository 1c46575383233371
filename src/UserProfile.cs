using System;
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
	public PlayerTroops Troops { get; private set; }

	public string Name {
		get { return Data.name; }
	}

	public int Level {
		get { return Data.level; }
	}

	public string Clide {
		get { return Data.clide; }
	}

	public int CastleLevel {
		get { return Data.castleLevel; }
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
		get { return world ?? (world = new TileWorld(new HomeWorldSetup(new WorldPlayerInfo(this)))); }
	}

	public static UserProfile FromJson(string json) {
		UserProfile profile = new UserProfile();
		profile.Data = JsonSerializer.Deserialize<ProfileTO>(json, jsonOptions);
		profile.Records = new PlayerRecords(profile.Data.defences);
		profile.Troops = new PlayerTroops(profile.Data.troops);
		if (!string.IsNullOrEmpty(profile.Data.allianceId)) {
			profile.Alliance = new Alliance(profile.Data.allianceId, profile.Data.allianceName);
		}
		profile.Records.Attacks.AddRange(profile.Data.attacks);
		return profile;
	}

	public bool HasAlreadyRatedGame() {
		return profileExtraTo.rateGameConfirmed;
	}

	// The prompt comes back only after enough attacks from now on.
	public void DismissRateGame() {
		profileExtraTo.rateGameDismissedTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	public void ConfirmRateGame() {
		profileExtraTo.rateGameConfirmed = true;
	}
}
