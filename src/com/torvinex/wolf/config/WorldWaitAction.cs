/*
 * Serializes an action that holds a delay in seconds, a nested list of actions and a worldBound
 * flag, as tag 19 inside the BaseAction message.
 */
using raksha;
using System.ComponentModel;
namespace com.torvinex.wolf.config {
	public class WorldWaitAction : BaseAction {
		[DefaultValue(0f)]
		public float seconds;
		public BaseAction[] actions = new BaseAction[0];
		private bool _rwself = false;
		[DefaultValue(true)]
		public bool worldBound = true;
		public WorldWaitAction() {}
		public WorldWaitAction(RakshaRoot root) : base(root) {}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				case 1: seconds = _input.ReadFloat(); return;
				// BaseAction.ReadAndCreate chooses each element's type instead of fixing it to
				// BaseAction.
				case 2: actions = (BaseAction[]) _input.ReadObjects(typeof(BaseAction), BaseAction.ReadAndCreate); return;
				case 3: worldBound = _input.ReadBool(); return;
				}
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
			if (seconds != 0f) { _output.Write(1, seconds); }
			if (actions != null) { _output.Write(2, actions); }
			// worldBound defaults to true and is written only when it is false. An empty actions
			// array is still written.
			if (worldBound != true) { _output.Write(3, worldBound); }
		}
	}
}
