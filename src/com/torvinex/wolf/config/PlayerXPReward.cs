/*
 * Serializes a player xp reward as tag 18 inside the BaseReward message. BaseReward.ReadAndCreate
 * creates this type on tag 18.
 */
using raksha;
namespace com.torvinex.wolf.config {
	public class PlayerXPReward : BaseReward {
		public int xp;
		private bool _rwself = false;
		public PlayerXPReward() {}
		public PlayerXPReward(RakshaRoot root) : base(root) {}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				case 1: xp = _input.ReadIntZ(); return;
				}
				return;
			} else if (_key == 18) {
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(18, this); _rwself = false; return;
			}
			// xp is written even when it is 0, so the nested message always holds field 1.
			_output.WriteZ(1, xp);
		}
	}
}
