/*
 * Serializes an action that names an analytics event and its key-value parameters, as tag 39
 * inside the BaseAction message.
 */
using raksha;
using System.Collections.Generic;
using System.ComponentModel;
namespace com.torvinex.wolf.config {
	public class AnalyticAction : BaseAction {
		[DefaultValue("")]
		public string eventName = string.Empty;
		public KeyValuePair[] parameters = new KeyValuePair[0];
		private bool _rwself = false;
		public AnalyticAction() {}
		public AnalyticAction(RakshaRoot root) : base(root) {}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				case 1: eventName = _input.ReadString(); return;
				// Replaces the whole parameters array with the decoded KeyValuePair items instead
				// of adding to the existing ones.
				case 2: parameters = (KeyValuePair[]) _input.ReadObjects(typeof(KeyValuePair)); return;
				}
				return;
			} else if (_key == 39) {
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(39, this); _rwself = false; return;
			}
			if (eventName != "" && eventName != null) { _output.Write(1, eventName); }
			// Only null is tested, so an empty array is still written. A null array is left out.
			if (parameters != null) { _output.Write(2, parameters); }
		}
	}
}
