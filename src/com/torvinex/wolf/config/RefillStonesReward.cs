/*
 * Marks a stone-refill reward with no fields of its own. It travels as an empty nested message
 * under tag 19 after the BaseReward fields, and ReadAndCreate picks it on tag 19.
 */
using raksha;
namespace com.torvinex.wolf.config {
	public class RefillStonesReward : BaseReward {
		private bool _rwself = false;
		public RefillStonesReward() {}
		public RefillStonesReward(RakshaRoot root) : base(root) {}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				return;
			} else if (_key == 19) {
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(19, this); _rwself = false; return;
			}
		}
	}
}
