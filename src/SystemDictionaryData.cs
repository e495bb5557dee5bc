using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Maps every phantom name of the item table to its icon. The icon of a phantom sits at the same
/// index as the phantom in row 0 of the table, and the unfilled slots of that row give the empty
/// slot's "None" its icon.
/// </summary>
public class SystemDictionaryData : MonoBehaviour
{
	public Sprite[] phantomIcons;

	public static Dictionary<string, Sprite> phantomIconTextureDictionary { get; set; }

	// ItemListData sits before this component on the same object, so its Awake has filled the table.
	void Awake()
	{
		phantomIconTextureDictionary = new Dictionary<string, Sprite>();
		for (int i = 0; i < ItemListData.MaxValue; i++)
		{
			phantomIconTextureDictionary[ItemListData.Item[0, i].pointer.name] = phantomIcons[i];
		}
	}
}
