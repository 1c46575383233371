/*
 * Serializes a reward carrying a level as a nested message under tag 22 of the BaseReward message.
 * BaseReward.ReadAndCreate picks this type when it meets tag 22.
 */
using raksha;
using System.ComponentModel;
namespace com.torvinex.wolf.config {
	public class AllianceLeagueLevelReward : BaseReward {
		[DefaultValue(0)]
		public int level;
		private bool _rwself = false;
		public AllianceLeagueLevelReward() {}
		public AllianceLeagueLevelReward(RakshaRoot root) : base(root) {}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				case 1: level = _input.ReadIntZ(); return;
				}
				return;
			} else if (_key == 22) {
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(22, this); _rwself = false; return;
			}
			// A level of 0 is the default and is left out, so reading the message back leaves
			// level at 0.
			if (level != 0) { _output.WriteZ(1, level); }
		}
	}
}
