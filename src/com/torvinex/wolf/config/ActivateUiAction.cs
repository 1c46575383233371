/*
 * Serializes a UI action holding uiKey and show as a nested message under tag 34 inside the
 * BaseAction message, using _rwself to send recursive reads and writes to its own fields.
 */
using raksha;
using System.ComponentModel;
namespace com.torvinex.wolf.config {
	public class ActivateUiAction : BaseAction {
		[DefaultValue("")]
		public string uiKey = string.Empty;
		[DefaultValue(false)]
		public bool show;
		private bool _rwself = false;
		public ActivateUiAction() {}
		public ActivateUiAction(RakshaRoot root) : base(root) {}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				case 1: uiKey = _input.ReadString(); return;
				case 2: show = _input.ReadBool(); return;
				}
				return;
			} else if (_key == 34) {
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		/// <summary>
		/// Writes the base fields first, then recurses with _rwself set so that the nested message
		/// holds only non-default fields. An empty uiKey and a false show are left out.
		/// </summary>
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(34, this); _rwself = false; return;
			}
			if (uiKey != "" && uiKey != null) { _output.Write(1, uiKey); }
			if (show != false) { _output.Write(2, show); }
		}
	}
}
