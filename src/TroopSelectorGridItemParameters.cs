/*
 * Per-item display options passed to TroopSelectorGridItem.Setup, filled in by TroopSelectorGrid
 * from a section's grid params.
 */
using com.torvinex.wolf.config;
using System;
public class TroopSelectorGridItemParameters
{
	public TroopTemplate SelectedTroop;
	public Boolean LockUnavailableForOutpost;
	public Boolean LockUnavailableForBattle;
	public Boolean UseUpgradeRooster;
	public Boolean ForDisplayOnly;
	public System.Collections.Generic.List<TroopIdentityTemplate> unselectableIdenities;
}
