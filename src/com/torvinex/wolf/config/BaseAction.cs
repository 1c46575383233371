using raksha;
namespace com.torvinex.wolf.config {
	/// <summary>
	/// Root of the action hierarchy. It has no shared fields; each subtype's fields live in a nested
	/// object whose key names the subtype.
	/// </summary>
	public class BaseAction : RakshaItem, DerivedRakshaItem {
		public BaseAction() {}
		public BaseAction(RakshaRoot root) : base(root) {}
		protected override void ReadKey(int _key, ProtoInput _input) {
			// Subtype keys reach here only in a plain BaseAction; they and unknown keys are skipped.
			_input.Skip();
		}
		// A plain BaseAction is an empty record.
		public override void Write(ProtoOutput _output) {}
		/// <summary>
		/// Scans to the first subtype key, creates that class, then rewinds and reads the whole
		/// record into it, as BaseReward.ReadAndCreate does.
		/// </summary>
		public static BaseAction ReadAndCreate(ProtoInput _input) {
			ProtoInput.CheckpointItem _checkpoint = _input.StartCheckPoint();
			BaseAction _res = null;
			while (_res == null) {
				int _key = _input.ReadFieldHeader();
				if (_key == 0) { break; }
				switch (_key) {
				case 13: _res = new SetSwitchAction(); break;
				case 16: _res = new SetHudAction(); break;
				case 18: _res = new WorldVariableAction(); break;
				case 19: _res = new WorldWaitAction(); break;
				case 20: _res = new WorldPauseAction(); break;
				case 26: _res = new WorldGameEventAction(); break;
				case 27: _res = new AddUiPrefabAction(); break;
				case 34: _res = new ActivateUiAction(); break;
				case 39: _res = new AnalyticAction(); break;
				case 45: _res = new SetTroopSelectionAction(); break;
				case 48: _res = new AskForPushPermissionAction(); break;
				case 50: _res = new ShowReplayAction(); break;
				default: _input.Skip(); break;
				}
			}
			if (_res == null) { _res = new BaseAction(); }
			_input.RestoreCheckpoint(_checkpoint);
			_input.ReadObject(_res);
			return _res;
		}
	}
}
