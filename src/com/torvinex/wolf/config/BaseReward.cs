/*
 * Holds the fields that every reward type shares and decodes any reward message into the matching
 * subclass. ReadAndCreate scans ahead for a subclass tag, creates that type, rewinds, and reads
 * the whole message into it. Each subclass overrides ReadKey and Write for its own tag and falls
 * back to these methods for weight, message, the rank range and the source fields.
 */
using raksha;
using System.ComponentModel;
namespace com.torvinex.wolf.config {
	public class BaseReward : RakshaItem, DerivedRakshaItem {
		[DefaultValue(0f)]
		public float weight;
		[DefaultValue("")]
		public string message = string.Empty;
		[DefaultValue(0)]
		public int minRank;
		[DefaultValue(0)]
		public int maxRank;
		[DefaultValue(RewardSourceType.UnknownRewardSourceType)]
		public RewardSourceType sourceType;
		[DefaultValue("")]
		public string sourceId = string.Empty;
		public BaseReward() {}
		public BaseReward(RakshaRoot root) : base(root) {}
		/// <summary>
		/// Reads the base fields by number. For a plain BaseReward, the nested message under a
		/// subclass tag is read into this same object, so its inner keys pass through this switch
		/// again. Unknown keys are skipped.
		/// </summary>
		protected override void ReadKey(int _key, ProtoInput _input) {
			switch (_key) {
				case 1: weight = _input.ReadFloat(); return;
				case 2: message = _input.ReadString(); return;
				case 3: minRank = _input.ReadIntZ(); return;
				case 5: _input.ReadObject(this); return;
				case 6: _input.ReadObject(this); return;
				case 7: maxRank = _input.ReadIntZ(); return;
				case 8: _input.ReadObject(this); return;
				case 9: _input.ReadObject(this); return;
				case 10: _input.ReadObject(this); return;
				case 11: sourceType = (RewardSourceType) _input.ReadUint(); return;
				case 12: _input.ReadObject(this); return;
				case 13: sourceId = _input.ReadString(); return;
				case 14: _input.ReadObject(this); return;
				case 16: _input.ReadObject(this); return;
				case 17: _input.ReadObject(this); return;
				case 18: _input.ReadObject(this); return;
				case 19: _input.ReadObject(this); return;
				case 20: _input.ReadObject(this); return;
				case 21: _input.ReadObject(this); return;
				case 22: _input.ReadObject(this); return;
				case 23: _input.ReadObject(this); return;
			}
			_input.Skip();
		}
		/// <summary>
		/// For example, if the message holds weight (field 1) and then tag 5, the scan skips field
		/// 1, meets 5 and creates a CurrencyReward. The base fields 7, 11 and 13 are also skipped
		/// during the scan. If the end (key 0) comes first, a plain BaseReward is used.
		/// </summary>
		public static BaseReward ReadAndCreate(ProtoInput _input) {
			ProtoInput.CheckpointItem _checkpoint = _input.StartCheckPoint();
			BaseReward _res = null;
			while (_res == null) {
				int _key = _input.ReadFieldHeader();
				if (_key == 0) { break; }
				switch (_key) {
				case 5: _res = new CurrencyReward(); break;
				case 6: _res = new BattleBoosterReward(); break;
				case 8: _res = new AllianceRoleReward(); break;
				case 9: _res = new LeagueLevelReward(); break;
				case 10: _res = new ChestReward(); break;
				case 12: _res = new PlayerNameChangeReward(); break;
				case 14: _res = new BuildingReward(); break;
				case 16: _res = new SwitchReward(); break;
				case 17: _res = new TroopSparkReward(); break;
				case 18: _res = new PlayerXPReward(); break;
				case 19: _res = new RefillStonesReward(); break;
				case 20: _res = new AdminTroopXpReward(); break;
				case 21: _res = new TroopUnlockReward(); break;
				case 22: _res = new AllianceLeagueLevelReward(); break;
				case 23: _res = new AllianceLeagueProgressReward(); break;
				default: _input.Skip(); break;
				}
			}
			if (_res == null) {
				_res = new BaseReward();
			}
			// The reader must rewind to the checkpoint so that fields skipped during the scan,
			// such as weight, are also read into the chosen instance.
			_input.RestoreCheckpoint(_checkpoint);
			_input.ReadObject(_res);
			return _res;
		}
		/// <summary>
		/// Writes only the fields that differ from their defaults. Subclasses call this method
		/// before they write their own nested message.
		/// </summary>
		public override void Write(ProtoOutput _output) {
			if (weight != 0f) { _output.Write(1, weight); }
			if (message != "" && message != null) { _output.Write(2, message); }
			if (minRank != 0) { _output.WriteZ(3, minRank); }
			if (maxRank != 0) { _output.WriteZ(7, maxRank); }
			if (sourceType != RewardSourceType.UnknownRewardSourceType) { _output.Write(11, (uint) sourceType); }
			if (sourceId != "" && sourceId != null) { _output.Write(13, sourceId); }
		}
	}
}
