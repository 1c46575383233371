/*
 * Serializes a reward that grants xp to a troop upgrade path, as tag 20 inside the BaseReward
 * message, and resolves troopUpgradePath_id to its TroopUpgradePath from GameConfig when read.
 */
using raksha;
using System.ComponentModel;
using JsonFx.Json;
namespace com.torvinex.wolf.config {
	public class AdminTroopXpReward : BaseReward {
		[DefaultValue("")]
		public string troopUpgradePath_id = string.Empty;
		public int xp;
		private TroopUpgradePath _troopUpgradePath;
		private bool _rwself = false;
		public AdminTroopXpReward() {}
		public AdminTroopXpReward(RakshaRoot root) : base(root) {}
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
		/// Outside its own message, tag 20 turns _rwself on while the nested message is read into
		/// this object, so fields 1 and 2 land here instead of in BaseReward.
		/// </summary>
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				case 1: troopUpgradePath_id = _input.ReadString(); return;
				case 2: xp = _input.ReadIntZ(); return;
				}
				return;
			} else if (_key == 20) {
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(20, this); _rwself = false; return;
			}
			if (troopUpgradePath_id != "" && troopUpgradePath_id != null) { _output.Write(1, troopUpgradePath_id); }
			// xp is written even when it is zero, unlike the id, so the nested message always
			// carries field 2.
			_output.WriteZ(2, xp);
		}
	}
}
