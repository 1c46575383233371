/*
 * Serializes a reward that unlocks a troop upgrade path, as tag 21 inside the BaseReward message.
 * ReadAndCreate creates this type on tag 21.
 */
using raksha;
using System.ComponentModel;
using JsonFx.Json;
namespace com.torvinex.wolf.config {
	public class TroopUnlockReward : BaseReward {
		[DefaultValue("")]
		public string troopUpgradePath_id = string.Empty;
		private TroopUpgradePath _troopUpgradePath;
		private bool _rwself = false;
		public TroopUnlockReward() {}
		public TroopUnlockReward(RakshaRoot root) : base(root) {}
		/// <summary>
		/// Calls GetTroopUpgradePathById only when _IsPropertyDirty returns true for the cached
		/// path and troopUpgradePath_id. Otherwise it returns the cached path.
		/// </summary>
		[JsonIgnore]
		public TroopUpgradePath troopUpgradePath {
			get {
				if (_IsPropertyDirty(_troopUpgradePath, troopUpgradePath_id)) {
					_troopUpgradePath = GetDb<GameConfig>().GetTroopUpgradePathById(troopUpgradePath_id);
				}
				return _troopUpgradePath;
			}
		}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				case 2: troopUpgradePath_id = _input.ReadString(); return;
				}
				return;
			} else if (_key == 21) {
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(21, this); _rwself = false; return;
			}
			// The path id uses field 2 inside the nested message and is left out when it is empty
			// or null.
			if (troopUpgradePath_id != "" && troopUpgradePath_id != null) { _output.Write(2, troopUpgradePath_id); }
		}
	}
}
