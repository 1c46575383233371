/*
 * Serializes an action carrying a WorldGameEventType as tag 26 inside the BaseAction message.
 */
using raksha;
using System.ComponentModel;
namespace com.torvinex.wolf.config {
	public class WorldGameEventAction : BaseAction {
		[DefaultValue(WorldGameEventType.Init)]
		public WorldGameEventType type;
		private bool _rwself = false;
		public WorldGameEventAction() {}
		public WorldGameEventAction(RakshaRoot root) : base(root) {}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				// The enum travels as an unsigned integer and is cast straight back to
				// WorldGameEventType.
				case 1: type = (WorldGameEventType) _input.ReadUint(); return;
				}
				return;
			} else if (_key == 26) {
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(26, this); _rwself = false; return;
			}
			// Init is the default, so it is not written, and an absent field reads back as Init.
			if (type != WorldGameEventType.Init) { _output.Write(1, (uint) type); }
		}
	}
}
