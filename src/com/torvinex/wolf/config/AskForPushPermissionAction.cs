/*
 * Marks a push-permission request as an action with no fields of its own. On the wire it is only
 * an empty nested message under tag 48, after the BaseAction fields.
 */
using raksha;
namespace com.torvinex.wolf.config {
	public class AskForPushPermissionAction : BaseAction {
		private bool _rwself = false;
		public AskForPushPermissionAction() {}
		public AskForPushPermissionAction(RakshaRoot root) : base(root) {}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				return;
			} else if (_key == 48) {
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(48, this); _rwself = false; return;
			}
		}
	}
}
