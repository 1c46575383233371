/*
 * Creates one flag from the prefab for each configured language entry, sets it up and adds it to
 * the grid, then resets its scale to one after it has been parented.
 */
using System; 
using com.torvinex.wolf.config;
using SA.IO.FileIO; 
using UnityEngine; 
 
public class SettingsLanguageTab : MonoBehaviour 
{ 
	[SerializeField]
	private ItemInfo[] langButtonInfos;

	[SerializeField]
	private UIGrid flagGrid;

	[SerializeField]
	private SettingsLanguageFlag flagPrefab;

	public void Start ()
	{
		foreach (ItemInfo info in langButtonInfos)
		{
			GameObject newFlagItem = (GameObject) ResourceLoader.Instantiate(flagPrefab.gameObject);
			SettingsLanguageFlag flag = newFlagItem.GetComponent<SettingsLanguageFlag>();
			flag.Setup(info);
			
			flagGrid.AddChild(newFlagItem.transform);
            newFlagItem.transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// Holds the language code compared against DeviceSettings.Language and the sprite name used
	/// for the flag image.
	/// </summary>
	[Serializable]
	public class ItemInfo
	{ 
		public string language; 
		public string imageName; 
	}

}
