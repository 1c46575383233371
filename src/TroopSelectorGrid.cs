/*
 * Builds a scrolling grid of troop choices split into sections, each a header row followed by rows
 * of up to the section prefab's slot count. Show stores the section definitions and calls
 * Populate, which queues one delegate per row. The pooled table calls those delegates to build
 * rows as it needs them, so a row's contents are read when the row is built, not when it is
 * queued. Clicks go out through OnTroopSelected and OnFrontSelected. Upgrade events from the
 * session profile refresh every section's templates and rebuild the whole grid. Refresh updates
 * the selection on built items and scrolls to the selected one.
 */
using System;
using System.Collections.Generic;
using com.torvinex.wolf.config;
using com.torvinex.wolf.model;
using UnityEngine;

public class TroopSelectorGrid : MonoBehaviour
{
	/// <summary>
	/// Raised with the clicked troop's template; may be left null.
	/// </summary>
	public Action<TroopTemplate> OnTroopSelected;
	/// <summary>
	/// Raised when the leading front slot of a section's first row is clicked.
	/// </summary>
	public Action OnFrontSelected;

	[SerializeField] private SAPooledUITable grid;
	[SerializeField] private TroopSelectorGridItem defaultItemPrefab;
	[SerializeField] private TroopSelectorGridSection defaultSectionPrefab;
	[SerializeField] private TroopSelectorGridSection defaultHeaderPrefab;
	[SerializeField] private TroopSelectorGridItem defaultFrontPrefab;
	
	/// <summary>
	/// One entry per table row, in display order: each section's header delegate, then its troop
	/// rows. Every Populate rebuilds it from scratch.
	/// </summary>
	private readonly List<SectionPopulator> gridSectionPopulators  = new List<SectionPopulator>();
	/// <summary>
	/// Troop items are added only as the table builds rows, so this holds only rows built since the
	/// last Populate; Refresh walks it.
	/// </summary>
	private readonly List<TroopSelectorGridItem> gridItems = new List<TroopSelectorGridItem>();
	/// <summary>
	/// Set by Show; Populate and RepopulateSectionTroops both need it to be non-null.
	/// </summary>
	private ICollection<SectionDefinition> sectionDefinitions;

	/// <summary>
	/// Builds or reuses one row from the pool and returns its GameObject.
	/// </summary>
	private delegate GameObject SectionPopulator();

	public class SectionDefinition
	{
		public UnityAsset HeaderAsset;
		public TroopGridParams GridParams;
		/// <summary>
		/// Null gives a header with no troop rows. An upgrade event may replace this list with a
		/// fresh sorted list.
		/// </summary>
		public List<TroopTemplate> Troops;

		// These can be null
		public UILabel BotTotal;
		public UILabel CombinedPower;
		
		// HeaderPopulator can be null
		public Action<TroopSelectorGridSection> HeaderPopulator;
	}
	
	/// <summary>
	/// Subscribes only when a profile exists. OnDestroy removes the same three handlers under the
	/// same check, so the profile stops calling into a destroyed grid.
	/// </summary>
	protected void Start()
	{
		if(Session.HasProfile)
		{
			UserProfile profile = Session.Instance.Profile;
			profile.Troops.UpgradeStarted += TroopUpgradeEvent;
			profile.Troops.UpgradeFinished += TroopUpgradeEvent;
			profile.Troops.OnTechniqueLevelUpgraded += TechniqueUpgradeEvent;
		}
	}

	private void OnDestroy()
	{
		if(Session.HasProfile)
		{
			UserProfile profile = Session.Instance.Profile;
			profile.Troops.UpgradeStarted -= TroopUpgradeEvent;
			profile.Troops.UpgradeFinished -= TroopUpgradeEvent;
			profile.Troops.OnTechniqueLevelUpgraded -= TechniqueUpgradeEvent;
		}
	}

	/// <summary>
	/// Show must have set sectionDefinitions first. totalCount and totalCombinedPower are per
	/// section, so each section's labels show only its own list.
	/// </summary>
	public void Populate()
	{
		int totalCount = 0;
		int totalCombinedPower = 0;

		gridSectionPopulators.Clear();
		gridItems.Clear();

		foreach(SectionDefinition sectionDefinition in sectionDefinitions)
		{
			List<TroopTemplate> troopList = sectionDefinition.Troops;
			TroopGridParams gridParams = sectionDefinition.GridParams;
			
			if(gridParams == null)
			{
				// A section without grid params is skipped; the later sections still get their rows.
				continue;
			}	

			bool showMarketing = gridParams.showMarketing;
			bool showRemoveTroop = gridParams.showRemoveTroop;
			TroopSelectorGridItem itemPrefab = defaultItemPrefab;
			TroopSelectorGridItem frontPrefab = defaultFrontPrefab;
			TroopSelectorGridSection sectionPrefab = defaultSectionPrefab;
			TroopSelectorGridSection headerPrefab = defaultHeaderPrefab;
			
			if (gridParams.itemPrefab != null)
			{
				GameObject prefab = (ResourceLoader.Instance.Load(gridParams.itemPrefab)) as GameObject;
				if(prefab != null)
				{
					itemPrefab = prefab.GetComponent<TroopSelectorGridItem>();
				}
			}

			if(gridParams.frontPrefab != null)
			{
				GameObject prefab = (ResourceLoader.Instance.Load(gridParams.frontPrefab)) as GameObject;
				if(prefab != null)
				{
					frontPrefab = prefab.GetComponent<TroopSelectorGridItem>();
				}
			}
			
			// Only the serialized default header prefab is checked and used; grid params give no
			// header override.
			if (headerPrefab != null)
			{
				// The closure captures the foreach variable, which is this iteration's own, so
				// each delegate sees its own section's definition when it runs.
				gridSectionPopulators.Add(delegate (){
					TroopSelectorGridSection section = grid.GetPooledInstance(headerPrefab);							
					if (section != null && sectionDefinition.HeaderPopulator != null)
						sectionDefinition.HeaderPopulator(section);
					return section.gameObject;
				});
			}
			
			// Only a section's first row can start with a front slot.
			bool isFirst = true;
			if (troopList != null)
			{
				totalCount = troopList.Count;

				for(int i=0; i<troopList.Count;)
				{
					List<TroopTemplate> rowItems = new List<TroopTemplate>();
					if(isFirst)
					{
						isFirst = false;
						// The null entry marks the front slot. It is added only when a front
						// prefab exists and either marketing or remove-troop is on.
						if((showMarketing && frontPrefab != null) || (showRemoveTroop && frontPrefab != null))
						{
							rowItems.Add(null);
						}
					}
					
					// Fills the row up to the section prefab's slot count. Example: 4 slots, 10
					// troops and a front slot give rows of null plus 3 troops, then 4 troops, then
					// 3.
					while(rowItems.Count < sectionPrefab.MaxSlotCount && i < troopList.Count)
					{
						rowItems.Add(troopList[i]);
						i++;
					}
					
					// Runs when the table builds this row. It captures this row's own rowItems and
					// this section's prefabs and gridParams object, so changes Refresh makes to
					// gridParams before the row is built are used.
					gridSectionPopulators.Add(delegate (){
						TroopSelectorGridSection section = grid.GetPooledInstance(sectionPrefab);
						for (int j=0; j < sectionPrefab.MaxSlotCount; j++)
						{
							// Pooled sections may hold items from an earlier use, so trailing
							// slots are created and then cleared.
							if (j >= rowItems.Count)
							{
								section.GetItem(itemPrefab, j);
								section.ClearItem(j);
							}
							else
							{
								TroopTemplate troop = rowItems[j];
								if (troop != null)
								{
									TroopSelectorGridItem item = section.GetItem(itemPrefab, j);
									SetupGridItemForTroop(item, troop, () =>
																{
																	HandleTroopSelected(troop);
																},
																new TroopSelectorGridItemParameters(){
																	SelectedTroop = gridParams.selectedTroop,
																	LockUnavailableForBattle = gridParams.lockUnavailableForBattle,
																	LockUnavailableForOutpost = gridParams.lockUnavailableForOutpost,
																	UseUpgradeRooster = gridParams.useUpgradeRooster,
																	unselectableIdenities = gridParams.unselectableIdentities
																});
									gridItems.Add(item);
								}
								else
								{
									TroopSelectorGridItem item = section.GetItem(frontPrefab, j);
									// Marketing takes precedence. Both modes name the item "0",
									// which sorts ahead of troop items, whose names are seven
									// digits.
									if(showMarketing)
									{
										item.SetRoosterFormula(ConfigUtils.GetRoosterCountForChestShopCategory);
										item.Setup(null, HandleFrontSelected, new TroopSelectorGridItemParameters());
										item.gameObject.name = "0";
									}
									else if(showRemoveTroop)
									{
										item.Setup(null, HandleFrontSelected, new TroopSelectorGridItemParameters());
										item.gameObject.name = "0";
									}
								}
							}
						}
						return section.gameObject;
					});
				}
				
				// Reset for each section, so a section shows its own power, as its count does.
				totalCombinedPower = 0;
				foreach(TroopTemplate troop in troopList)
				{
					totalCombinedPower += TroopUtils.GetTroopPower(troop);
				}

				if(sectionDefinition.BotTotal != null)
				{
					sectionDefinition.BotTotal.text = totalCount.ToString();	
				}
				if(sectionDefinition.CombinedPower != null)
				{
					sectionDefinition.CombinedPower.text = totalCombinedPower.ToString();	
				}
			}
			
			// Marks every troop in the section as viewed each time the grid is populated.
			if(troopList != null && Session.HasProfile && Session.Instance.Profile.RoosterData != null)
			{
				foreach(TroopTemplate troop in troopList)
				{
					Session.Instance.Profile.RoosterData.SetTroopViewed(troop.troopUpgradePath_id, true);
				}
			}
		}
		
		grid.CustomPopulateRegionBounding = 20f;
		// The table calls this for each row with that row's queued delegate.
		grid.Populate(delegate(SAPooledUITable table, SectionPopulator populator, int rowIndex) {
			return populator();
		}, gridSectionPopulators);
		
		// Disable dragging this thing on iOS so that we can flawlessly drag in the x-direction at the same time
		grid.ScrollView.iOSDragEmulation = false;
		grid.PrePopulateCells(6);
	}

	private void HandleTroopSelected(TroopTemplate troop)
	{
		if(OnTroopSelected != null)
		{
			OnTroopSelected(troop);	
		}
	}

	/// <summary>
	/// The template argument is ignored, since a front click carries no troop.
	/// </summary>
	private void HandleFrontSelected(TroopTemplate obj)
	{
		if(OnFrontSelected != null)
		{
			OnFrontSelected();
		}
	}

	public void Show(ICollection<SectionDefinition> sections)
	{
		sectionDefinitions = sections;
		Populate();
	}
	
	/// <summary>
	/// Wraps one list in a single section. The list object itself is stored, so an upgrade event
	/// later empties it (see RepopulateSectionTroops).
	/// </summary>
	public void Show(List<TroopTemplate> troops, TroopGridParams gridParams)
	{
		Show(new[]{
			new SectionDefinition{
				Troops = troops,
				GridParams = gridParams
			}
		});
	}
	
	
	
	
	

	/// <summary>
	/// Neither upgrade handler uses its first argument, and UpdateTroopGridItem does not use the
	/// level either: any upgrade rebuilds every section.
	/// </summary>
	private void TroopUpgradeEvent(int slotIndex, TroopLevelTO troopLevel)
	{
		UpdateTroopGridItem(troopLevel);
	}

	private void TechniqueUpgradeEvent(int prevTechLevel, TroopLevelTO troopLevel)
	{
		UpdateTroopGridItem(troopLevel);
	}


	#region Setup

	private void SetupGridItemForTroop(TroopSelectorGridItem troopUI, TroopTemplate troopTemplate, Action onClicked, TroopSelectorGridItemParameters parameters)
	{
		troopUI.Setup(troopTemplate, (t) =>
		{
			onClicked();
		}, parameters);

		// In order to maintain the sorting order, we're going to sneak our dynamic name changes into the
		// GameObjects for the grid's ChildLayout sorting system to use.
		troopUI.gameObject.name = (1000000 - TroopUtils.GetTroopPower(troopTemplate)).ToString("0000000");
	}

	private void UpdateTroopGridItem(TroopLevelTO troopLevel)
	{
		// Unity's bool check is false once this component is destroyed, so events that arrive
		// after destruction do nothing.
		if(this)
		{
			RepopulateSectionTroops();
			Populate();
		}
	}

	/// <summary>
	/// Reads levels from Session.Instance.Profile, so a profile must exist; the upgrade handlers
	/// are only subscribed when Start found one.
	/// </summary>
	private void RepopulateSectionTroops()
	{
		foreach(SectionDefinition sectionDefinition in sectionDefinitions)
		{
			List<TroopTemplate> originalTroopList = sectionDefinition.Troops;
			List<TroopTemplate> refreshedTroopList = new List<TroopTemplate>();

			foreach(TroopTemplate originalTroopTemplate in originalTroopList)
			{
				// Looks up the current level for the same upgrade path. A troop with no level
				// keeps its old template.
				TroopLevelTO refreshedTroopLevel = Session.Instance.Profile.Troops.GetTroopLevelByUpgradePathId(originalTroopTemplate.troopUpgradePath_id);

				if(refreshedTroopLevel != null)
				{
					TroopTemplate refreshedTroopTemplate = TroopUtils.GetTemplate(refreshedTroopLevel);
					refreshedTroopList.Add(refreshedTroopTemplate);
				}
				else
				{
					refreshedTroopList.Add(originalTroopTemplate);
				}
			}

			// Empties the list object the caller passed to Show, then stores a new list sorted by
			// power in its place.
			originalTroopList.Clear();
			refreshedTroopList = TroopUtils.SortByPower(refreshedTroopList);
			sectionDefinition.Troops = refreshedTroopList;
		}
	}

	#endregion

	/// <summary>
	/// Updates built items for a new selection and scrolls to the row holding the selected troop.
	/// It also stores the selection in every section's params, so rows built later use it.
	/// </summary>
	public void Refresh(Action<TroopTemplate> action, TroopGridParams parms)
	{
		int scrollIndex = -1;
		if(gridItems != null)
		{
			foreach(TroopSelectorGridItem item in gridItems)
			{
				if(item != null)
				{
					item.UpdateForSelectedTroop(action, parms);

					// In order to perform essentially a two axis scroll operation, we need to discover both the horizontal and vertical position
					if(scrollIndex < 0 && item.GetTroopTemplate() == parms.selectedTroop)
					{
						var itemTransform = item.transform.parent;
						if(itemTransform != null)
						{
							var sectionTransform = itemTransform.parent;
							if(sectionTransform != null)
							{
								int sectionIndex;
								// Relies on the row GameObject's name being its row index. A name
								// that does not parse gives 0, which scrolls to the first row.
								int.TryParse(sectionTransform.name, out sectionIndex);
								scrollIndex = sectionIndex;
							}
						}
					}
				}
			}
			if(scrollIndex >= 0)
			{
				
				grid.ScrollToIndex(scrollIndex);
			}
			// Each GridParams gets its own new copy of the unselectable identities list, so later
			// changes to parms' list do not reach it.
			foreach(SectionDefinition sectionDefinition in sectionDefinitions)
			{
				if(sectionDefinition.GridParams != null)
				{
					sectionDefinition.GridParams.selectedTroop = parms.selectedTroop;
					sectionDefinition.GridParams.unselectableIdentities = new List<TroopIdentityTemplate>();
					if(parms.unselectableIdentities != null && parms.unselectableIdentities.Count > 0)
					{
						sectionDefinition.GridParams.unselectableIdentities.AddRange(parms.unselectableIdentities);
					}
				}
			}
		}
	}
}
