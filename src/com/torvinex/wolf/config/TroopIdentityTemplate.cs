using System;
using JsonFx.Json;
namespace com.torvinex.wolf.config {
	/// <summary>
	/// Who a troop is: the faction it fights for.
	/// </summary>
	public class TroopIdentityTemplate {
		public string faction_id;

		[JsonIgnore]
		public FactionConfig faction {
			get { return Array.Find(Config.Shared.factions, f => f.id == faction_id); }
		}
	}
}
