/*
 * Serializes an action that pairs an id with a prefab id under tag 27 of the BaseAction message,
 * and resolves prefab_id to a UnityAsset from GameConfig when asked.
 */
using raksha;
using System.ComponentModel;
using JsonFx.Json;
namespace com.torvinex.wolf.config {
	public class AddUiPrefabAction : BaseAction {
		[DefaultValue("")]
		public string id = string.Empty;
		[DefaultValue("")]
		public string prefab_id = string.Empty;
		private UnityAsset _prefab;
		private bool _rwself = false;
		public AddUiPrefabAction() {}
		public AddUiPrefabAction(RakshaRoot root) : base(root) {}
		/// <summary>
		/// Looks up prefab_id in GameConfig only when _IsPropertyDirty returns true for the cached
		/// asset and the current id. Otherwise it returns the cached asset, so repeated reads do
		/// not repeat the lookup.
		/// </summary>
		[JsonIgnore]
		public UnityAsset prefab {
			get {
				if (_IsPropertyDirty(_prefab, prefab_id)) {
					_prefab = GetDb<GameConfig>().GetUnityAssetById(prefab_id);
				}
				return _prefab;
			}
		}
		protected override void ReadKey(int _key, ProtoInput _input) {
			if (_rwself) {
				switch (_key) {
				case 1: id = _input.ReadString(); return;
				case 2: prefab_id = _input.ReadString(); return;
				}
				return;
			} else if (_key == 27) {
				_rwself = true; _input.ReadObject(this); _rwself = false; return;
			}
			base.ReadKey(_key, _input);
		}
		public override void Write(ProtoOutput _output) {
			if (!_rwself) {
				base.Write(_output);
				_rwself = true; _output.Write(27, this); _rwself = false; return;
			}
			if (id != "" && id != null) { _output.Write(1, id); }
			if (prefab_id != "" && prefab_id != null) { _output.Write(2, prefab_id); }
		}
	}
}
