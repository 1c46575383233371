/*
 * Reads and writes as a BaseAction record plus key 50, a nested object whose key 1 holds
 * battle_id; BaseAction.ReadAndCreate picks this class when it sees key 50.
 */
using raksha;
using System.ComponentModel;
namespace com.torvinex.wolf.config {
	/// <summary>
	/// Nested under key 50; plays back the player's defence whose id is battle_id.
	/// </summary>
	public class ShowReplayAction : BaseAction {
		[DefaultValue("")]
		public string battle_id = string.Empty;
		private bool _rwself = false;
		public ShowReplayAction() {}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				case 1: battle_id = _input.ReadString(); return;
				}
				return;
			} else if (_key == 50) {
				// Reading the nested object with _rwself set sends its keys to the first branch;
				// clearing the flag afterwards lets the outer record's later keys take the normal
				// path.
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(50, this); _rwself = false; return;
			}
			if (battle_id != "" && battle_id != null) { _output.Write(1, battle_id); }
		}
	}
}
