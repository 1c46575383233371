/*
 * Serializes a reward of spark and spark chunks for a troop upgrade path, as tag 17 inside the
 * BaseReward message, and resolves troopUpgradePath_id from GameConfig when asked.
 */
using raksha;
using System.ComponentModel;
using JsonFx.Json;
namespace com.torvinex.wolf.config {
	public class TroopSparkReward : BaseReward {
		[DefaultValue(0)]
		public int spark;
		[DefaultValue(0)]
		public int sparkChunkCount;
		[DefaultValue("")]
		public string troopUpgradePath_id = string.Empty;
		private TroopUpgradePath _troopUpgradePath;
		private bool _rwself = false;
		public TroopSparkReward() {}
		public TroopSparkReward(RakshaRoot root) : base(root) {}
		[JsonIgnore]
		public TroopUpgradePath troopUpgradePath {
			get {
				if (_IsPropertyDirty(_troopUpgradePath, troopUpgradePath_id)) {
					_troopUpgradePath = GetDb<GameConfig>().GetTroopUpgradePathById(troopUpgradePath_id);
				}
				return _troopUpgradePath;
			}
		}
		/// <summary>
		/// Inside the nested message the field numbers start at 2: spark is 2, sparkChunkCount is 3
		/// and the path id is 4. Keys with other numbers are not stored.
		/// </summary>
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				case 2: spark = _input.ReadIntZ(); return;
				case 3: sparkChunkCount = _input.ReadIntZ(); return;
				case 4: troopUpgradePath_id = _input.ReadString(); return;
				}
				return;
			} else if (_key == 17) {
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(17, this); _rwself = false; return;
			}
			// Zero counts and an empty id are left out, so they read back as their defaults.
			if (spark != 0) { _output.WriteZ(2, spark); }
			if (sparkChunkCount != 0) { _output.WriteZ(3, sparkChunkCount); }
			if (troopUpgradePath_id != "" && troopUpgradePath_id != null) { _output.Write(4, troopUpgradePath_id); }
		}
	}
}
