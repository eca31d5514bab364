using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Weapon item whose constructor fills every base field and derives the rarity colour; UseItem only
/// logs.
/// </summary>
[System.Serializable]
public class ItemWeapon : Item 
{
	// Set up weapon types
	public enum WeaponType
	{
		Sword,
		Axe,
		Dagger,
		Bow,
		Crossbow,
		Polearm
	}
	public int weaponDamage;
	public int weaponSpeed;
	public Transform weaponMesh;
	public WeaponType weaponType;
	
	/// <summary>
	/// The icon is loaded from Resources at "Icons/" plus the item name, so the sprite must share
	/// the item's exact name. A rarity not listed below leaves rareColor at its default.
	/// </summary>
	public ItemWeapon(string name, int id, string desc, string icon, int stack, int damage, int speed, WeaponType weapon, int maxDur, int curDur, int lbs, int gold, Rarity rare)
	{
		// Weapon Name
		itemName = name;
		
		// Item ID
		itemID = id;
		
		// Item icon
		itemIcon = Resources.Load<Sprite>("Icons/" + name);
		
		// Item description
		itemDesc = desc;
		
		// Item stack
		maxStack = stack;
				
		// Item weapon type
		itemType = ItemType.Weapon;
				
		// Weapon damage
		weaponDamage = damage;
				
		// Weapon speed
		weaponSpeed = speed;
				
		// Weapon type
		weaponType = weapon;
				
		// Durability Max
		maxDurability = maxDur;
		
		// Durability Current
		curDurability = curDur;
				
		// Weight
		weight = lbs;
		
		// Worth
		cost = gold;
		
		// Rarity
		rarity = rare;
		
		// Rarity color
		if(rarity == Item.Rarity.Trash)
			rareColor = Color.grey;

		else if(rarity == Item.Rarity.Common)
			rareColor = Color.white;
		
		else if(rarity == Item.Rarity.Uncommon)
			rareColor = Color.green;
		
		else if(rarity == Item.Rarity.Rare)
			rareColor = Color.blue;
		
		else if(rarity == Item.Rarity.Legendary)
			rareColor = Color.yellow;
		
		else if(rarity == Item.Rarity.Ultimate)
			rareColor = Color.red; // Ultimate
		
	}

	public override void UseItem(Transform slot)
	{
		Debug.Log (itemName + " Equipped.");
	}
	
	/// <summary>
	/// The base call runs first, so on any child both write to, the weapon text wins. Children
	/// match by exact name, and a matched child without a Text component throws.
	/// </summary>
	public override void DisplayItemStats(Transform statsDisplay)
	{
		// Call the base class function
		base.DisplayItemStats(statsDisplay);
		
		// Sort through stat childs
		foreach(Transform child in statsDisplay.GetComponentsInChildren<Transform>())
		{
			// Weapon Type
			if(child.name == "ItemType")
				child.transform.GetComponent<Text>().text = weaponType.ToString();
			
			// Weapon Damage
			else if(child.name == "Stat 1")
				child.transform.GetComponent<Text>().text = "Damage: " + weaponDamage;
			
			// Weapon Speed
			else if(child.name == "Stat 2")
				child.transform.GetComponent<Text>().text = "Speed: " + weaponSpeed;
			
			// Weapon Durability
			else if(child.name == "Stat 3")
				child.transform.GetComponent<Text>().text = "Durability: " + curDurability + " / " + maxDurability;
			
			// Weapon Weight
			else if(child.name == "Stat 4")
				child.transform.GetComponent<Text>().text = "Weight: " + weight;
			
			// Cost
			else if(child.name == "Cost")
				child.transform.GetComponent<Text>().text = cost + " gold";
		}
	}
}
