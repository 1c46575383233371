namespace com.torvinex.wolf.model {
	/// <summary>
	/// A campaign battle's terms.
	/// </summary>
	public class CampaignTO {
		public bool userIsDefender;
	}
}
