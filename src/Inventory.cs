using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

[System.Serializable]
public class Inventory : MonoBehaviour	{
	//Base UI settings

	[Range(0.1f,2.0f)]
	public float UIScale = 1f;
	/// <summary>
	/// Set in Start from the screen height relative to 1080 pixels, and also read by ItemSlot to
	/// scale its stats popup to match this panel.
	/// </summary>
	[HideInInspector]
	public float baseScale = 1f;
	/// <summary>
	/// Last UIScale applied, compared each FixedUpdate so rescaling happens only after a change.
	/// </summary>
	private float lastScale;

	[Range(0,100)]
	public int totalSlots = 15;
	[Range(1,10)]
	public int slotsPerRow = 5;
	[Range(1,10)]
	public int slotsPerColumn = 5;
	[Range(0,50)]
	public int slotPadding = 2;
	[Range(0,200)]
	public int borderPadding = 10;
	[Range(25,250)]
	public int slotSize = 50;

	public GameObject scrollArea;
	public GameObject scrollBar;
	public GameObject itemSlot;
	public GameObject display;
	public GameObject banner;
	public Transform statsDisplay;


	/// <summary>
	/// Filled by InstantiateItemSlots in creation order, left to right and top to bottom; AddItem
	/// scans it in that order, so the earliest matching or empty slot is used.
	/// </summary>
	public List<GameObject> itemSlots;

	/// <summary>
	/// Panel background size in pixels, computed in Start and reused by InstantiateItemSlots, so
	/// Start's sizing must run before the slots are built.
	/// </summary>
	float width;
	float height;

	public virtual void Start ()	{

		lastScale = UIScale;

		//Generate backgrounds
		baseScale = Screen.height/1080f;
		// Each slot adds its size plus one padding, and the border pads both sides: with 5 slots
		// of 50, padding 2 and border 10, width is 250 + 10 + 20 = 280.
		width = slotsPerRow*slotSize + slotPadding*slotsPerRow + borderPadding*2;
		height = slotsPerColumn*slotSize + slotsPerColumn*slotPadding + borderPadding*2;
		display.transform.GetComponent <Image>().GetComponent <RectTransform>().sizeDelta = new Vector2(width,height);
		scrollBar.transform.GetComponent <Image>().GetComponent <RectTransform>().sizeDelta = new Vector2(20,height);
		// Banner height is about a sixth of the width and it sits just above the panel: for width
		// 280 the height rounds 46.76 to 47 and its y is 280 + 23 = 303.
		banner.transform.GetComponent <Image>().GetComponent <RectTransform>().sizeDelta = new Vector2(width, Mathf.Round(width*0.167f));
		banner.transform.GetComponent <Image>().GetComponent <RectTransform>().anchoredPosition = new Vector2(0,height+Mathf.Round(width*0.167f/2));
		banner.transform.GetChild(0).transform.GetComponent <Text>().GetComponent <RectTransform>().sizeDelta = new Vector2(width,width); //upper bounds
		// Font size scales with width, giving 17 for width 280.
		banner.transform.GetChild(0).transform.GetComponent <Text>().fontSize = (int)(width*0.0625f);

		float hScroll = width - borderPadding*2;
		float vScroll = height - borderPadding*2;
		// The scroll area's parent is the visible viewport, inset by the border on every side.
		scrollArea.transform.parent.transform.GetComponent <Image>().GetComponent <RectTransform>().sizeDelta = new Vector2(hScroll,vScroll);
		scrollArea.transform.parent.transform.GetComponent <Image>().GetComponent <RectTransform>().anchoredPosition = new Vector2(-borderPadding,borderPadding);

		//Instantiate item slots
		InstantiateItemSlots();
		//Set scales
		UpdateUIScale();

	}

	public virtual void InstantiateItemSlots ()	{
		// Rows round up so a partial last row still counts: 15 slots at 5 per row give 3 rows, 17
		// give 4.
		int totalRows = Mathf.FloorToInt(totalSlots/slotsPerRow);
		if (totalSlots%slotsPerRow != 0)
			totalRows++;
		float hScroll = width - borderPadding*2;
		float vScroll = totalRows*slotSize + totalRows*slotPadding;
		// Content is never shorter than the panel height; with 3 rows of 52 the content height 156
		// is raised to 280.
		if (vScroll >= height)	{
			scrollArea.transform.GetComponent <Image>().GetComponent <RectTransform>().sizeDelta = new Vector2(hScroll,vScroll);
		}
		else	{
			vScroll = height;
			scrollArea.transform.GetComponent <Image>().GetComponent <RectTransform>().sizeDelta = new Vector2(hScroll,vScroll);
		}
		// Offsets the content so its top row lines up with the viewport: for vScroll 280 and 5
		// visible rows of 52 the y offset is -20.
		scrollArea.transform.GetComponent <Image>().GetComponent <RectTransform>().anchoredPosition = new Vector2(0,-vScroll + slotsPerColumn*slotSize + slotsPerColumn*slotPadding);

		// slotPadding/2 is integer division, so padding 2 or 3 both add 1; for hScroll 260 and
		// slot size 50 the first slot sits at x -209 and y 229.
		float x = -hScroll + slotSize + slotPadding/2;
		float y = vScroll - slotSize - slotPadding/2;

		for (int i = 0; i < totalSlots;)	{
			for (int j = 0; j < slotsPerRow; j++)	{
				if (i < totalSlots)	{
					var newItemSlot = Instantiate(itemSlot) as GameObject;
					newItemSlot.transform.SetParent(scrollArea.transform);
					newItemSlot.transform.GetComponent <Image>().GetComponent <RectTransform>().anchoredPosition = new Vector2(x,y);
					newItemSlot.transform.GetComponent <Image>().GetComponent <RectTransform>().sizeDelta = new Vector2(slotSize,slotSize);
					// Child 0 of a slot is its icon Image and child 1 its stack-count Text;
					// AddItem and ItemSlot rely on this order.
					newItemSlot.transform.GetChild(0).transform.GetComponent <Image>().GetComponent <RectTransform>().sizeDelta = new Vector2(slotSize,slotSize);

					/*add this code that will help scale the amount text for when the inventory slot is resized*/
					newItemSlot.transform.GetChild(1).transform.GetComponent <Text>().fontSize = (int)(slotSize*0.25f);

					itemSlots.Add(newItemSlot.gameObject);

					x += slotPadding + slotSize;
					// The counter advances before naming, so slots are named from Slot 1 up.
					i++;
					newItemSlot.name = string.Concat("Slot ",i.ToString());
				}
				else
					break;
			}
			// After each row x returns to the first column and y moves down by one slot plus
			// padding.
			x = -hScroll + slotSize + slotPadding/2;
			y -= slotPadding + slotSize;
		}
	}

	public virtual void AddItem (int itemID, Transform item)	{

		int itemReferenceNumber;
		int maxStack = 0;
		// Finds the database entry for the ID; its index is kept for the icon lookup below, and
		// maxStack stays 0 when nothing matches.
		for (itemReferenceNumber = 0; itemReferenceNumber < ItemDatabase.items.Count; itemReferenceNumber++)	{
			if (ItemDatabase.items[itemReferenceNumber].itemID == itemID)	{
				maxStack = ItemDatabase.items[itemReferenceNumber].maxStack;
				break;
			}
		}
		bool hasSpace = false;
		// Only stackable items look for a partial stack; a slot counts only if it holds the same
		// ID and is below maxStack, so with maxStack 3 a slot holding 3 is skipped.
		if (maxStack > 1)	{
			for (int i = 0; i < CharacterProperties.inventoryScript.itemSlots.Count; i++)	{
				if (((ItemSlot)CharacterProperties.inventoryScript.itemSlots[i].GetComponent(typeof(ItemSlot))).itemID == itemID && ((ItemSlot)CharacterProperties.inventoryScript.itemSlots[i].GetComponent(typeof(ItemSlot))).curStack < maxStack)	{
					((ItemSlot)CharacterProperties.inventoryScript.itemSlots[i].GetComponent(typeof(ItemSlot))).curStack++;
					CharacterProperties.inventoryScript.itemSlots[i].transform.GetChild(1).transform.GetComponent <Text>().text = ((ItemSlot)CharacterProperties.inventoryScript.itemSlots[i].GetComponent(typeof(ItemSlot))).curStack.ToString();
					// The count text is shown because the stack has just grown past one.
					CharacterProperties.inventoryScript.itemSlots[i].transform.GetChild(1).transform.GetComponent <Text>().enabled = true;
					// The picked-up world object is destroyed only after it has been stored.
					Destroy(item.gameObject);
					hasSpace = true;
					break;
				}
			}
		}
		if (!hasSpace)	{
			bool hasEmptySlot = false;

			int i;
			for (i = 0; i < CharacterProperties.inventoryScript.itemSlots.Count; i++)	{	//Find first empty slot
				// An itemID of zero or below marks a slot as empty, matching what
				// ItemSlot.RemoveItem writes.
				if (((ItemSlot)CharacterProperties.inventoryScript.itemSlots[i].GetComponent(typeof(ItemSlot))).itemID <= 0)	{
					hasEmptySlot = true;
					break;
				}
			}

			// When no empty slot exists a warning is logged and the world object is left in place.
			if (hasEmptySlot)	{
				((ItemSlot)CharacterProperties.inventoryScript.itemSlots[i].GetComponent(typeof(ItemSlot))).itemID = itemID;
				((ItemSlot)CharacterProperties.inventoryScript.itemSlots[i].GetComponent(typeof(ItemSlot))).maxStack = maxStack;
				((ItemSlot)CharacterProperties.inventoryScript.itemSlots[i].GetComponent(typeof(ItemSlot))).curStack++;
				// An empty slot has curStack 0, so the increment above makes it 1 and the count
				// text stays hidden for a single item.
				CharacterProperties.inventoryScript.itemSlots[i].transform.GetChild(0).transform.GetComponent <Image>().sprite = ItemDatabase.items[itemReferenceNumber].itemIcon;
				CharacterProperties.inventoryScript.itemSlots[i].transform.GetChild(0).transform.GetComponent <Image>().enabled = true;
				Destroy(item.gameObject);
			}
			else
				Debug.LogWarning("Inventory is full!");
		}
	}

	public virtual void FixedUpdate () {
		if (lastScale != UIScale)	{
			UpdateUIScale();
			lastScale = UIScale;
		}
	}


	public virtual void Update () {
		if (Input.GetKeyDown("i"))	{
			if (display.activeSelf)
				display.SetActive(false);
			else
				display.SetActive(true);
		}
	}

	public virtual void UpdateUIScale ()	{
		// At a 720-pixel screen baseScale is 0.667, so UIScale 1.5 gives an overall scale of 1.0,
		// and the panel shifts left by 20 pixels times that scale.
		float adjustedScale = baseScale*UIScale;
		(display.transform.GetComponent <Image>().GetComponent <RectTransform>()).transform.localScale = new Vector3(adjustedScale,adjustedScale,adjustedScale);
		display.transform.GetComponent <Image>().GetComponent <RectTransform>().anchoredPosition = new Vector2(-20*adjustedScale,0);
	}

	/*END of Inventory class*/}
