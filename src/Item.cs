/*
 * Holds one database entry's data, with a default use action that only logs and a method that
 * fills a stats popup from its fields.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Item	{
	//General
	public string itemName;
	public int itemID;
	public Sprite itemIcon;
	public string itemDesc;
	public int maxStack;

	[System.Serializable]
	public enum ItemType	{
		Weapon,
		Armor,
		Consumable,
		Cube
		};

	//Weapon-Armor
	public ItemType itemType;
	public int maxDurability;
	public int curDurability;
	public int weight;
	public int cost;
	public Color rareColor;
	[System.Serializable]
	public enum Rarity	{
		Trash,
		Common,
		Uncommon,
		Rare,
		Legendary,
		Ultimate
		};
	public Rarity rarity;

	public virtual void UseItem (Transform slot)	{
		Debug.Log(itemName + " Used.");
	}

	public virtual void DisplayItemStats (Transform statsDisplay)	{
		// The search includes the popup's own transform and every descendant; only those named
		// Title, Description and ItemType are filled, and the title takes the rarity color.
		var childrenText = statsDisplay.GetComponentsInChildren(typeof(Transform));
		foreach (Transform t in childrenText)	{
			if (t.name == "Title")	{
				t.transform.GetComponent <Text>().text = itemName.ToString();
				t.transform.GetComponent <Text>().color = rareColor;
			}
			else if (t.name == "Description")	{
				t.transform.GetComponent <Text>().text = itemDesc.ToString();
			}
			else if (t.name == "ItemType")	{
				t.transform.GetComponent <Text>().text = itemType.ToString();
			}
		}
	}
}
