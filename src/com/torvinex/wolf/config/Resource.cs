/*
 * Reads key 1 into type and key 2 into amount and skips any other key.
 */
using raksha;
using System.ComponentModel;
namespace com.torvinex.wolf.config {
	/// <summary>
	/// An amount of one resource type.
	/// </summary>
	public class Resource : RakshaItem {
		[DefaultValue(ResourceType.Stones)]
		public ResourceType type;
		[DefaultValue(0)]
		public int amount;
		protected override void ReadKey(int _key, ProtoInput _input) {
			switch (_key) {
			case 1: type = (ResourceType) _input.ReadUint(); return;
			case 2: amount = _input.ReadIntZ(); return;
			}
			_input.Skip();
		}
		public override void Write(ProtoOutput _output) {
			// Stones and 0 are the defaults and are left out, so a Stones resource of amount 0
			// writes an empty record and reads back unchanged.
			if (type != ResourceType.Stones) { _output.Write(1, (uint) type); }
			if (amount != 0) { _output.WriteZ(2, amount); }
		}
	}
}
