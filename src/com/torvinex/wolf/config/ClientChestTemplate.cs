using raksha;
using System.ComponentModel;
namespace com.torvinex.wolf.config {
	/// <summary>
	/// GameConfig entry that records look up by id.
	/// </summary>
	public class ClientChestTemplate : RakshaItem {
		[DefaultValue("")]
		public string id = string.Empty;
		// The chest shows in the shop only while these pass.
		public RequirementSet showRequirements;
		protected override void ReadKey(int _key, ProtoInput _input) {
			switch (_key) {
			case 1: id = _input.ReadString(); return;
			}
			_input.Skip();
		}
		public override void Write(ProtoOutput _output) {
			if (id != "" && id != null) { _output.Write(1, id); }
		}
	}
}
