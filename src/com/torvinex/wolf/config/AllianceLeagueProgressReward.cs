/*
 * Serializes a reward carrying an increment as a nested message under tag 23 of the BaseReward
 * message. BaseReward.ReadAndCreate chooses this type on tag 23.
 */
using raksha;
namespace com.torvinex.wolf.config {
	public class AllianceLeagueProgressReward : BaseReward {
		public int increment;
		private bool _rwself = false;
		public AllianceLeagueProgressReward() {}
		public AllianceLeagueProgressReward(RakshaRoot root) : base(root) {}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				case 1: increment = _input.ReadIntZ(); return;
				}
				return;
			} else if (_key == 23) {
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(23, this); _rwself = false; return;
			}
			// increment is written even when it is 0, so field 1 is always present in the nested
			// message.
			_output.WriteZ(1, increment);
		}
	}
}
