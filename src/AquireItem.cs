using UnityEngine;

[System.Serializable]
public class AquireItem : MonoBehaviour {

	public int itemID; 		// Store item
	private float posY; 		// The Y position value of this item
	private bool hover;		// Is the item hovering?
	
	/// <summary>
	/// Starting with hover true makes the first movement upward.
	/// </summary>
	public AquireItem () {
		hover = true;		// The default hover will be true, if it is false it will
				// make world item go down.
	}

	public void AddItem ()
	{
		// Add item to our controller
        
		CharacterProperties.inventoryScript.AddItem(itemID, transform);
	}

	// Use this for initialization
	public void Start () {
		// Taken once, so the bob stays relative to the height the item had at Start.
		posY = transform.position.y;	// Tels unity to get items current Y position
	}
	
	// Called every fixed framerate frame
	public void FixedUpdate () {
		// One degree per fixed step with no time scaling; at a 0.02 s timestep that is 50 degrees
		// per second.
		transform.Rotate(0,1,0); 		// Will make item spin slowly!
		float currPosY = transform.position.y;	// get current Y position save to temp prop
		if(hover){ 				// Is our cube hovering?
			// The item bobs between 0.25 and 0.5 above its start at 0.25 units per second, so each
			// sweep takes about one second.
			if(currPosY < (posY + 0.5f))	// Is the item still below .5 above its start height?
			{
				Vector3 upPos = transform.position;
				upPos.y = (currPosY + 0.25f * Time.deltaTime);		//hover cube up
				transform.position = upPos;
			}
			else
				hover = false;
		} else {
			if((currPosY) > (posY + 0.25f))	// Is the item still above .25 over its start height?
			{
				Vector3 downPos = transform.position;
				downPos.y = (currPosY - 0.25f * Time.deltaTime);	// hover cube down
				transform.position = downPos;
			}
			else
				hover = true;
		}
	}
}
