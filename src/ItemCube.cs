/*
 * Defines a stackable paint-cube item built on Item. The constructor copies its arguments into the
 * inherited fields, loads the icon and derives rareColor from the rarity. UseItem tints the
 * player's material through CharacterProperties.player and then calls RemoveItem on the slot's
 * ItemSlot. DisplayItemStats fills named Text children of a stats panel after the base class has
 * run.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ItemCube : Item {
	
	[System.Serializable]
	public enum CubeType {
		Red,
		Blue,
		Yellow
	};
	public CubeType cubeType;
	
	public ItemCube(string name, int id, string desc, string icon, int stack, CubeType cube, int maxDur, int curDur, int lbs, int gold, Item.Rarity rare) {
		
		itemName = name;
		itemID = id;
		// Resources.Load looks for the sprite at "Icons/" plus icon inside a Resources folder,
		// with no file extension; a missing sprite leaves itemIcon null.
		itemIcon = Resources.Load<Sprite>("Icons/"+icon);
		itemDesc = desc;
		maxStack = stack;
		itemType = ItemType.Cube;
		
		cubeType = cube;
		maxDurability = maxDur;
		curDurability = curDur;
		weight = lbs;
		cost = gold;
		rarity = rare;
		
		// Any rarity not matched by this chain leaves rareColor at the value it already had.
		if (rarity == Rarity.Trash) {
			rareColor = Color.grey;
		} else if (rarity == Rarity.Common) {
			rareColor = Color.white;
		} else if (rarity == Rarity.Uncommon) {
			rareColor = Color.green;
		} else if (rarity == Rarity.Rare) {
			rareColor = Color.blue;
		} else if (rarity == Rarity.Legendary) {
			rareColor = Color.yellow;
		} else if (rarity == Rarity.Ultimate) {
			rareColor = Color.red;
		}
	}
	
	public override void UseItem(Transform slot) {
		Vector3 a;
		Vector3 b;
		if (cubeType == CubeType.Red) {
			a = new Vector3(CharacterProperties.player.GetComponent <Renderer>().material.color.r,
				CharacterProperties.player.GetComponent <Renderer>().material.color.g,
				CharacterProperties.player.GetComponent <Renderer>().material.color.b);
			
			b = new Vector3(Color.red.r, Color.red.g, Color.red.b);
			
			// Each channel moves 20% of the way toward the cube colour. A white player (1,1,1)
			// using a red cube becomes (1,0.8,0.8), and a second red cube gives (1,0.64,0.64), so
			// the player approaches red without reaching it.
			a = Vector3.Lerp(a, b, 0.2f);
			
			// The three-argument Color constructor sets alpha to 1.
			CharacterProperties.player.GetComponent <Renderer>().material.color = new Color(a.x, a.y, a.z);
		} else if (cubeType == CubeType.Blue) {
			a = new Vector3(CharacterProperties.player.GetComponent <Renderer>().material.color.r,
				CharacterProperties.player.GetComponent <Renderer>().material.color.g,
				CharacterProperties.player.GetComponent <Renderer>().material.color.b);
			
			b = new Vector3(Color.blue.r, Color.blue.g, Color.blue.b);
			
			a = Vector3.Lerp(a, b, 0.2f);
			
			CharacterProperties.player.GetComponent <Renderer>().material.color = new Color(a.x, a.y, a.z);
		} else if (cubeType == CubeType.Yellow) {
			a = new Vector3(CharacterProperties.player.GetComponent <Renderer>().material.color.r,
				CharacterProperties.player.GetComponent <Renderer>().material.color.g,
				CharacterProperties.player.GetComponent <Renderer>().material.color.b);
			
			b = new Vector3(Color.yellow.r, Color.yellow.g, Color.yellow.b);
			
			a = Vector3.Lerp(a, b, 0.2f);
			
			CharacterProperties.player.GetComponent <Renderer>().material.color = new Color(a.x, a.y, a.z);
		}
		
		((ItemSlot)slot.GetComponent(typeof(ItemSlot))).RemoveItem();
	}
	
	public override void DisplayItemStats(Transform statsDisplay) {
		base.DisplayItemStats(statsDisplay);
		
		// GetComponentsInChildren also returns statsDisplay itself and skips inactive children;
		// each label is matched by its exact object name.
		foreach (Transform tran in statsDisplay.GetComponentsInChildren <Transform>()) {
			if (tran.name == "ItemType")
				tran.transform.GetComponent <Text>().text = cubeType.ToString()+" "+itemType.ToString();
			else if (tran.name == "Stat 1")
				tran.transform.GetComponent <Text>().text = "Durability: "+curDurability + " / " + maxDurability;
			else if (tran.name == "Stat 2")
				tran.transform.GetComponent <Text>().text = "Weight: "+weight;
			else if (tran.name == "Cost")
				tran.transform.GetComponent <Text>().text = cost+ " gold";
		}
	}
}
