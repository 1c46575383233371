/*
 * Serializes a reward carrying a level as a nested message under tag 9 of the BaseReward message.
 * BaseReward.ReadAndCreate picks this type on tag 9.
 */
using raksha;
using System.ComponentModel;
namespace com.torvinex.wolf.config {
	public class LeagueLevelReward : BaseReward {
		[DefaultValue(0)]
		public int level;
		private bool _rwself = false;
		public LeagueLevelReward() {}
		public LeagueLevelReward(RakshaRoot root) : base(root) {}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				case 1: level = _input.ReadIntZ(); return;
				}
				return;
			} else if (_key == 9) {
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(9, this); _rwself = false; return;
			}
			// A level of 0 is left out and reads back as the default 0.
			if (level != 0) { _output.WriteZ(1, level); }
		}
	}
}
