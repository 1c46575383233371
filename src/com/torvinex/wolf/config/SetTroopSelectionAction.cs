/*
 * Serializes an action listing valid troop class ids and a reset choice, as tag 45 inside the
 * BaseAction message, and resolves the ids to TroopClass objects from GameConfig.
 */
using raksha;
using System.ComponentModel;
using JsonFx.Json;
namespace com.torvinex.wolf.config {
	public class SetTroopSelectionAction : BaseAction {
		public string[] validClassList_id = new string[0];
		private TroopClass[] _validClassList;
		[DefaultValue(BooleanOrDontCare.DontCare)]
		public BooleanOrDontCare resetClassList = BooleanOrDontCare.DontCare;
		private bool _rwself = false;
		public SetTroopSelectionAction() {}
		public SetTroopSelectionAction(RakshaRoot root) : base(root) {}
		/// <summary>
		/// Resolves validClassList_id only while the cache is null. Once a non-null array is
		/// stored, later changes to validClassList_id are not looked up again.
		/// </summary>
		[JsonIgnore]
		public TroopClass[] validClassList {
			get {
				if (_validClassList == null) {
					_validClassList = GetDb<GameConfig>().GetTroopClassesList(validClassList_id);
				}
				return _validClassList;
			}
		}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				case 1: validClassList_id = _input.ReadStrings(); return;
				case 2: resetClassList = (BooleanOrDontCare) _input.ReadUint(); return;
				}
				return;
			} else if (_key == 45) {
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(45, this); _rwself = false; return;
			}
			// The id array is written even when it is empty, while resetClassList is left out when
			// it is DontCare.
			_output.Write(1, validClassList_id);
			if (resetClassList != BooleanOrDontCare.DontCare) { _output.Write(2, (uint) resetClassList); }
		}
	}
}
