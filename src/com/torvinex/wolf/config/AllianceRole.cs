using raksha;
using System.ComponentModel;
namespace com.torvinex.wolf.config {
	/// <summary>
	/// GameConfig entry that records look up by id.
	/// </summary>
	public class AllianceRole : RakshaItem {
		[DefaultValue("")]
		public string id = string.Empty;
		[DefaultValue(false)]
		public bool approveJoiner;
		protected override void ReadKey(int _key, ProtoInput _input) {
			switch (_key) {
			case 1: id = _input.ReadString(); return;
			case 2: approveJoiner = _input.ReadBool(); return;
			}
			_input.Skip();
		}
		public override void Write(ProtoOutput _output) {
			if (id != "" && id != null) { _output.Write(1, id); }
			if (approveJoiner != false) { _output.Write(2, approveJoiner); }
		}
	}
}
