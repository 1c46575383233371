/*
 * Serializes a reward that grants a battle boost, stored as boost_id under tag 6 of the BaseReward
 * message, and resolves that id to a BattleBoost from GameConfig when asked.
 */
using raksha;
using System.ComponentModel;
using JsonFx.Json;
namespace com.torvinex.wolf.config {
	public class BattleBoosterReward : BaseReward {
		[DefaultValue("")]
		public string boost_id = string.Empty;
		private BattleBoost _boost;
		private bool _rwself = false;
		public BattleBoosterReward() {}
		public BattleBoosterReward(RakshaRoot root) : base(root) {}
		/// <summary>
		/// Calls GameConfig.GetBoostById only when _IsPropertyDirty returns true for the cached
		/// boost and boost_id. Otherwise it returns the cached object.
		/// </summary>
		[JsonIgnore]
		public BattleBoost boost {
			get {
				if (_IsPropertyDirty(_boost, boost_id)) {
					_boost = GetDb<GameConfig>().GetBoostById(boost_id);
				}
				return _boost;
			}
		}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				case 1: boost_id = _input.ReadString(); return;
				}
				return;
			} else if (_key == 6) {
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(6, this); _rwself = false; return;
			}
			if (boost_id != "" && boost_id != null) { _output.Write(1, boost_id); }
		}
	}
}
