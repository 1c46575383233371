using raksha;
using System.ComponentModel;
namespace com.torvinex.wolf.config {
	/// <summary>
	/// GameConfig entry that records look up by id.
	/// </summary>
	public class TroopUpgradePath : RakshaItem {
		[DefaultValue("")]
		public string id = string.Empty;
		[DefaultValue(0)]
		public int troopUnlockSparkRequired;
		[DefaultValue(false)]
		public bool hidden;
		// Read from the JSON config only.
		public TroopIdentityTemplate troopIdentity;
		protected override void ReadKey(int _key, ProtoInput _input) {
			switch (_key) {
			case 1: id = _input.ReadString(); return;
			case 2: troopUnlockSparkRequired = _input.ReadIntZ(); return;
			case 3: hidden = _input.ReadBool(); return;
			}
			_input.Skip();
		}
		public override void Write(ProtoOutput _output) {
			if (id != "" && id != null) { _output.Write(1, id); }
			if (troopUnlockSparkRequired != 0) { _output.WriteZ(2, troopUnlockSparkRequired); }
			if (hidden != false) { _output.Write(3, hidden); }
		}
	}
}
