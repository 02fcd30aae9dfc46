using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds every category and item list. MakeupScreenPanel matches its arrays to the key order, so
/// each list is built in a fixed order.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager Instance;

	public Dictionary<string, BaseItem> categoriesList;
	public Dictionary<string, BaseItem> eyeLensesList;
	public Dictionary<string, BaseItem> lipsList;
	public Dictionary<string, BaseItem> maskaraLashesList;
	public Dictionary<string, BaseItem> blushonList;
	public Dictionary<string, BaseItem> eyeShadowList;
	public Dictionary<string, BaseItem> eyePencilList;
	public Dictionary<string, BaseItem> tiaraList;
	public Dictionary<string, BaseItem> hairsList;

	/// <summary>
	/// The category list and the eight item lists.
	/// </summary>
	public Dictionary<string, BaseItem>[] AllLists
	{
		get { return new[] { categoriesList, eyeLensesList, lipsList, maskaraLashesList, blushonList, eyeShadowList, eyePencilList, tiaraList, hairsList }; }
	}

	void Awake()
	{
		Instance = this;
		// Category7 (hair) and Category8 (tiara) start locked.
		categoriesList = CreateList("Category", 8, 6);
		eyeLensesList = CreateList("Lens", 4, 2);
		lipsList = CreateList("Lips", 4, 2);
		maskaraLashesList = CreateList("Lashes", 4, 2);
		blushonList = CreateList("Blushon", 4, 2);
		eyeShadowList = CreateList("EyeShadow", 4, 2);
		eyePencilList = CreateList("EyePencil", 4, 2);
		tiaraList = CreateList("Tiara", 4, 2);
		hairsList = CreateList("Hair", 4, 2);
	}

	/// <summary>
	/// Items prefix1 to prefixN; those after the first unlockedCount are locked unless PlayerPrefs
	/// holds them as unlocked.
	/// </summary>
	private Dictionary<string, BaseItem> CreateList(string prefix, int count, int unlockedCount)
	{
		Dictionary<string, BaseItem> list = new Dictionary<string, BaseItem>();
		for (int i = 1; i <= count; i++)
		{
			BaseItem item = new BaseItem();
			item.id = prefix + i;
			item.isLocked = i > unlockedCount && PlayerPrefs.GetInt(item.id, 0) == 0;
			list.Add(item.id, item);
		}
		return list;
	}
}
