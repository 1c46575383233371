/*
 * Serializes a reward holding a Resource and a stashed flag as tag 5 inside the BaseReward
 * message. BaseReward.ReadAndCreate creates this type on tag 5.
 */
using raksha;
using System.ComponentModel;
namespace com.torvinex.wolf.config {
	public class CurrencyReward : BaseReward {
		[DefaultValue((object)null)]
		public Resource resource;
		private bool _rwself = false;
		[DefaultValue(false)]
		public bool stashed;
		public CurrencyReward() {}
		public CurrencyReward(RakshaRoot root) : base(root) {}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				case 1: resource = (Resource) _input.ReadObject(typeof(Resource)); return;
				case 24: stashed = _input.ReadBool(); return;
				}
				return;
			} else if (_key == 5) {
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(5, this); _rwself = false; return;
			}
			// resource is written only when it is set, and stashed only when it is true, so a null
			// resource reads back as null.
			if (resource != null) { _output.Write(1, resource); }
			if (stashed != false) { _output.Write(24, stashed); }
		}
	}
}
