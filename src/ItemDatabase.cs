/*
 * Holds the item definitions in a static list that all code shares, filled when this component
 * wakes.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ItemDatabase : MonoBehaviour {
	
	[System.NonSerialized]
	public static List<Item> items = new List<Item>();

	/// <summary>
	/// Awake only appends, so each run adds three more entries to the same list.
	/// </summary>
	public void Awake() {
		items.Add( new ItemCube("Red Cube", 1, "'This cube is covered in wet red paint!'", "icon_redCube", 5, ItemCube.CubeType.Red, 15, 13, 3, 5, Item.Rarity.Legendary));
		items.Add( new ItemCube("Blue Cube", 2, "'This cube is covered in wet blue paint!'", "icon_blueCube", 5, ItemCube.CubeType.Blue, 15, 7, 2, 6, Item.Rarity.Common));
		items.Add( new ItemCube("Yellow Cube", 3, "'This cube is covered in wet yellow paint!'", "icon_yellowCube", 5, ItemCube.CubeType.Yellow, 15, 10, 4, 2, Item.Rarity.Uncommon));
		
	}
}
