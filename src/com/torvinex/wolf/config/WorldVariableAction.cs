/*
 * Serializes an action carrying a key, a float value and a WorldVariableMode, as tag 18 inside the
 * BaseAction message.
 */
using raksha;
using System.ComponentModel;
namespace com.torvinex.wolf.config {
	public class WorldVariableAction : BaseAction {
		[DefaultValue("")]
		public string key = string.Empty;
		[DefaultValue(0f)]
		public float value;
		[DefaultValue(WorldVariableMode.Add)]
		public WorldVariableMode mode;
		private bool _rwself = false;
		public WorldVariableAction() {}
		public WorldVariableAction(RakshaRoot root) : base(root) {}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				case 1: key = _input.ReadString(); return;
				// mode is read as an unsigned integer. The field order on the wire is key 1, mode
				// 2 and value 3, which is not the order the fields are declared in.
				case 2: mode = (WorldVariableMode) _input.ReadUint(); return;
				case 3: value = _input.ReadFloat(); return;
				}
				return;
			} else if (_key == 18) {
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(18, this); _rwself = false; return;
			}
			if (key != "" && key != null) { _output.Write(1, key); }
			// Add and 0 are the defaults, so they are left out, as is an empty key.
			if (mode != WorldVariableMode.Add) { _output.Write(2, (uint) mode); }
			if (value != 0f) { _output.Write(3, value); }
		}
	}
}
