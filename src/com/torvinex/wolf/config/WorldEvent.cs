using raksha;
namespace com.torvinex.wolf.config {
	/// <summary>
	/// Root of the world event hierarchy. It has no shared fields; each subtype's fields live in a nested
	/// object whose key names the subtype.
	/// </summary>
	public class WorldEvent : RakshaItem, DerivedRakshaItem {
		public WorldEvent() {}
		public WorldEvent(RakshaRoot root) : base(root) {}
		protected override void ReadKey(int _key, ProtoInput _input) {
			// Subtype keys reach here only in a plain WorldEvent; they and unknown keys are skipped.
			_input.Skip();
		}
		// A plain WorldEvent is an empty record.
		public override void Write(ProtoOutput _output) {}
		/// <summary>
		/// Scans to the first subtype key, creates that class, then rewinds and reads the whole
		/// record into it, as BaseReward.ReadAndCreate does.
		/// </summary>
		public static WorldEvent ReadAndCreate(ProtoInput _input) {
			ProtoInput.CheckpointItem _checkpoint = _input.StartCheckPoint();
			WorldEvent _res = null;
			while (_res == null) {
				int _key = _input.ReadFieldHeader();
				if (_key == 0) { break; }
				switch (_key) {
				case 5: _res = new WorldGameEvent(); break;
				case 6: _res = new WorldEntityEvent(); break;
				case 7: _res = new EvaluateContextEvent(); break;
				case 9: _res = new WorldManaChangeEvent(); break;
				case 10: _res = new WorldBuildingCompleteEvent(); break;
				case 11: _res = new WorldTickEvent(); break;
				case 12: _res = new WorldBackFromBattleEvent(); break;
				default: _input.Skip(); break;
				}
			}
			if (_res == null) { _res = new WorldEvent(); }
			_input.RestoreCheckpoint(_checkpoint);
			_input.ReadObject(_res);
			return _res;
		}
	}
}
