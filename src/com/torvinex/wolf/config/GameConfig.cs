/*
 * Holds the game's config tables, each starting as an empty array, empty dictionary or fresh
 * object rather than null. Entries refer to one another by id strings, and the lookup methods turn
 * an id into its entry with Array.Find, a linear scan of one table. Config classes such as
 * InAppPurchaseBundle, ShopCategoryItem and TroopIdentityTemplate reach these tables through
 * Config.Shared, so they see whatever data that instance holds.
 */
using System;
using raksha;
namespace com.torvinex.wolf.config {
	/// <summary>
	/// The game's config database; records look the entries they link to up here by id.
	/// </summary>
	public class GameConfig : RakshaRoot {
		public UnityAsset[] unityAssets = new UnityAsset[0];
		public UnityAssetBundle[] unityAssetBundles = new UnityAssetBundle[0];
		public ScalingSprite[] scalingSprites = new ScalingSprite[0];
		public AbilityTemplate[] abilities = new AbilityTemplate[0];
		public ClientChestTemplate[] clientChests = new ClientChestTemplate[0];
		public TroopUpgradePath[] troopUpgradePaths = new TroopUpgradePath[0];
		public AllianceRole[] allianceRoles = new AllianceRole[0];
		public BattleBoost[] boosts = new BattleBoost[0];
		public BuildingTemplate[] buildings = new BuildingTemplate[0];
		public PlayerSwitch[] playerSwitches = new PlayerSwitch[0];
		public TroopClass[] troopClasses = new TroopClass[0];
		public GlobalsConfig globals = new GlobalsConfig();
		public UIConfig uiConfig = new UIConfig();
		public GameFeatures features = new GameFeatures();
		public ShopCategory[] shopCategories = new ShopCategory[0];
		public string[] unsupportedDevices = new string[0];
		public string[] clientFeatureFlags = new string[0];
		public CanvasConfig[] canvasConfigs = new CanvasConfig[0];
		public FactionConfig[] factions = new FactionConfig[0];
		public ContextTrigger[] contextTriggers = new ContextTrigger[0];
		public TroopTemplate[] troopTemplates = new TroopTemplate[0];
		public FeatureConfig feature = new FeatureConfig();
		/// <summary>
		/// Bundles point at skus, and timeline steps at bundles, by id strings that their
		/// properties resolve through Config.Shared on each read.
		/// </summary>
		public InAppPurchaseSku[] inAppPurchaseSkus = new InAppPurchaseSku[0];
		public InAppPurchaseBundle[] inAppPurchaseBundles = new InAppPurchaseBundle[0];
		public InAppPurchaseTimeline[] inAppPurchaseTimelines = new InAppPurchaseTimeline[0];
		// The XP each player level starts at, level 1 first.
		public int[] playerLevels = new int[0];
		public PlayerStat[] playerStats = new PlayerStat[0];
		/// <summary>
		/// Keyed by ResourceType; the indexer throws KeyNotFoundException for a type with no entry,
		/// so readers should use TryGetValue.
		/// </summary>
		public System.Collections.Generic.Dictionary<ResourceType, int> resourceCaps = new System.Collections.Generic.Dictionary<ResourceType, int>();
		// Each lookup gives null when no entry has the id.
		public UnityAsset GetUnityAssetById(string id) { return Array.Find(unityAssets, e => e.id == id); }
		/// <summary>
		/// Array.Find returns the first match in array order, so a duplicated id resolves to its
		/// earlier entry; a table set to null makes Array.Find throw ArgumentNullException.
		/// </summary>
		public UnityAssetBundle GetUnityAssetBundleById(string id) { return Array.Find(unityAssetBundles, e => e.id == id); }
		public ScalingSprite GetScalingSpriteById(string id) { return Array.Find(scalingSprites, e => e.id == id); }
		public AbilityTemplate GetAbilityById(string id) { return Array.Find(abilities, e => e.id == id); }
		public ClientChestTemplate GetClientChestById(string id) { return Array.Find(clientChests, e => e.id == id); }
		public TroopUpgradePath GetTroopUpgradePathById(string id) { return Array.Find(troopUpgradePaths, e => e.id == id); }
		public AllianceRole GetAllianceRoleConfigById(string id) { return Array.Find(allianceRoles, e => e.id == id); }
		public BattleBoost GetBoostById(string id) { return Array.Find(boosts, e => e.id == id); }
		public BuildingTemplate GetBuildingById(string id) { return Array.Find(buildings, e => e.id == id); }
		public TroopTemplate GetTroopById(string id) { return Array.Find(troopTemplates, e => e.id == id); }
		public InAppPurchaseSku GetInAppPurchaseSkuById(string id) { return Array.Find(inAppPurchaseSkus, e => e.id == id); }
		public InAppPurchaseBundle GetInAppPurchaseBundleById(string id) { return Array.Find(inAppPurchaseBundles, e => e.id == id); }
		public InAppPurchaseTimeline GetInAppPurchaseTimelineById(string id) { return Array.Find(inAppPurchaseTimelines, e => e.id == id); }
		public PlayerSwitch GetPlayerSwitcheById(string id) { return Array.Find(playerSwitches, e => e.id == id); }
		// One element per id, null where no class has it.
		public TroopClass[] GetTroopClassesList(string[] ids) {
			// For ids {"a", "zz"} where only "a" is among troopClasses, the result is [class a,
			// null]; its length always equals ids.Length, and a null ids makes ConvertAll throw
			// ArgumentNullException.
			return Array.ConvertAll(ids, id => Array.Find(troopClasses, e => e.id == id));
		}
	}
}
