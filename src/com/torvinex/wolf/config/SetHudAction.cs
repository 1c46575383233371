/*
 * Serializes an action that sets the HUD type, the hidden state and the canExit flag, as tag 16
 * inside the BaseAction message.
 */
using raksha;
using System.ComponentModel;
namespace com.torvinex.wolf.config {
	public class SetHudAction : BaseAction {
		[DefaultValue(HudType.NoHud)]
		public HudType type;
		[DefaultValue(false)]
		public bool hidden;
		private bool _rwself = false;
		/// <summary>
		/// canExit defaults to true, so Write emits field 6 only when it is false, and a missing
		/// field reads back as true.
		/// </summary>
		[DefaultValue(true)]
		public bool canExit = true;
		public SetHudAction() {}
		public SetHudAction(RakshaRoot root) : base(root) {}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				case 5: type = (HudType) _input.ReadUint(); return;
				case 6: canExit = _input.ReadBool(); return;
				case 7: hidden = _input.ReadBool(); return;
				}
				return;
			} else if (_key == 16) {
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(16, this); _rwself = false; return;
			}
			// Each field is written only when it differs from its default, which is NoHud, true
			// and false in turn.
			if (type != HudType.NoHud) { _output.Write(5, (uint) type); }
			if (canExit != true) { _output.Write(6, canExit); }
			if (hidden != false) { _output.Write(7, hidden); }
		}
	}
}
