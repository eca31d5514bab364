using UnityEngine;

/// <summary>
/// Sits on the player. The inventory scripts reach the scene's Inventory and the player through
/// these statics, which are set when it wakes.
/// </summary>
[System.Serializable]
public class CharacterProperties : MonoBehaviour
{
	[System.NonSerialized]
	public static Inventory inventoryScript;
	[System.NonSerialized]
	public static GameObject player;
	
	public void Awake()
	{
		// The player is this object
		player = gameObject;
		
		// Find the inventory into the scene
		inventoryScript = (Inventory)FindObjectOfType(typeof(Inventory));
	}
}
