namespace raksha {
	/// <summary>
	/// A record that belongs to a RakshaRoot, where the entries it links to by id are looked up.
	/// </summary>
	public abstract class RakshaItem : ProtoItem {
		// Set by the constructor or, when still unset, by the ProtoInput or RakshaJson reading it.
		internal RakshaRoot _db;
		protected RakshaItem() {}
		protected RakshaItem(RakshaRoot root) { _db = root; }
		// True when nothing is cached or the cached entry has another id.
		protected bool _IsPropertyDirty(object cached, string id) {
			return cached == null || (string) cached.GetType().GetField("id").GetValue(cached) != id;
		}
		protected T GetDb<T>() where T : RakshaRoot {
			return (T) _db;
		}
	}
}
