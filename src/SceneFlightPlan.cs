/*
 * Holds the previous and next scene of a travel; each SwitchDestination moves To into From and
 * makes a fresh To that carries only the target type.
 */
using System;
using com.torvinex.wolf.config;

public class SceneFlightPlan 
{
	public SceneFlightPlan.SceneData From { get; private set; }
	public SceneFlightPlan.SceneData To { get; private set; }

	public void SwitchDestination(SceneType target)
	{
		this.From = this.To;
		this.To = new SceneFlightPlan.SceneData
		{
			Type = target
		};
	}
	
	public class SceneData
	{
		public SceneType Type;
		public TileWorld World;
		public CampaignGroup Campaign;
	}
}
