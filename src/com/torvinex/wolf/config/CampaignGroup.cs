/*
 * A config class with no members, so instances carry no data.
 */
namespace com.torvinex.wolf.config {
	public class CampaignGroup {
	}
}
