/*
 * A faction entry; TroopIdentityTemplate finds it in GameConfig.factions by id.
 */
namespace com.torvinex.wolf.config {
	public class FactionConfig {
		public string id;
	}
}
