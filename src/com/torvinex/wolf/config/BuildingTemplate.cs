using raksha;
using System.ComponentModel;
namespace com.torvinex.wolf.config {
	/// <summary>
	/// GameConfig entry that records look up by id.
	/// </summary>
	public class BuildingTemplate : RakshaItem {
		[DefaultValue("")]
		public string id = string.Empty;
		[DefaultValue(0)]
		public int level;
		public string[] tags = new string[0];
		public RequirementSet requirements;
		protected override void ReadKey(int _key, ProtoInput _input) {
			switch (_key) {
			case 1: id = _input.ReadString(); return;
			case 2: level = _input.ReadIntZ(); return;
			}
			_input.Skip();
		}
		public override void Write(ProtoOutput _output) {
			if (id != "" && id != null) { _output.Write(1, id); }
			if (level != 0) { _output.WriteZ(2, level); }
		}
	}
}
