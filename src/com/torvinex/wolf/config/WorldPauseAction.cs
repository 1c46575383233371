/*
 * Serializes an action with a pause flag as tag 20 inside the BaseAction message. The _rwself flag
 * sends the nested field to this class.
 */
using raksha;
using System.ComponentModel;
namespace com.torvinex.wolf.config {
	public class WorldPauseAction : BaseAction {
		[DefaultValue(false)]
		public bool pause;
		private bool _rwself = false;
		public WorldPauseAction() {}
		public WorldPauseAction(RakshaRoot root) : base(root) {}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				case 1: pause = _input.ReadBool(); return;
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
			// Only a true pause is written. False is the default and is left out.
			if (pause != false) { _output.Write(1, pause); }
		}
	}
}
