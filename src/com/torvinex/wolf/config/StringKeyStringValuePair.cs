using raksha;
namespace com.torvinex.wolf.config {
	/// <summary>
	/// Nested record with no fields that callers read; its keys are skipped.
	/// </summary>
	public class StringKeyStringValuePair : RakshaItem {
		protected override void ReadKey(int _key, ProtoInput _input) { _input.Skip(); }
		public override void Write(ProtoOutput _output) {}
	}
}
