/*
 * Serializes an action that sets a player switch to a boolean value, as tag 13 inside the
 * BaseAction message, and resolves key_id to a PlayerSwitch from GameConfig when asked.
 */
using raksha;
using System.ComponentModel;
using JsonFx.Json;
namespace com.torvinex.wolf.config {
	public class SetSwitchAction : BaseAction {
		[DefaultValue("")]
		public string key_id = string.Empty;
		private PlayerSwitch _key;
		/// <summary>
		/// value defaults to true. Write emits field 2 only when it is false, and an absent field
		/// leaves it true.
		/// </summary>
		[DefaultValue(true)]
		public bool value = true;
		private bool _rwself = false;
		public SetSwitchAction() {}
		public SetSwitchAction(RakshaRoot root) : base(root) {}
		/// <summary>
		/// Looks up key_id through GetPlayerSwitcheById only when _IsPropertyDirty returns true for
		/// the cached switch and key_id.
		/// </summary>
		[JsonIgnore]
		public PlayerSwitch key {
			get {
				if (_IsPropertyDirty(_key, key_id)) {
					_key = GetDb<GameConfig>().GetPlayerSwitcheById(key_id);
				}
				return _key;
			}
		}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				case 1: key_id = _input.ReadString(); return;
				case 2: value = _input.ReadBool(); return;
				}
				return;
			} else if (_key == 13) {
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(13, this); _rwself = false; return;
			}
			if (key_id != "" && key_id != null) { _output.Write(1, key_id); }
			if (value != true) { _output.Write(2, value); }
		}
	}
}
