/*
 * Handles mouse interaction for one inventory slot: hover shows a stats popup, right click uses
 * the item, and a left drag and drop swaps contents between two slots. A static swapItem holds the
 * slot being dragged and is shared by all slots, so only one drag runs at a time and hover popups
 * are suppressed while it is set. The icon tint signals state: light grey at rest, white on hover,
 * grey while dragged. Each slot's icon and count live in child 0 and child 1, which the handlers
 * update alongside itemID, curStack and maxStack.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[System.Serializable]
public class ItemSlot : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IDragHandler, IDropHandler	{

	/// <summary>
	/// Zero or below means empty; the pointer and drag handlers other than OnDrop ignore empty
	/// slots.
	/// </summary>
	public int itemID;
	public int curStack;
	public int maxStack;
	/// <summary>
	/// Set by OnDrag on the source slot and cleared by OnDrop; while set, hovering and further
	/// drags are ignored.
	/// </summary>
	[System.NonSerialized]
	public static Transform swapItem;
	[System.NonSerialized]
	public static Transform newSlot;
	/// <summary>
	/// This slot's current popup instance, created on hover and destroyed on exit, on left click or
	/// when the slot empties.
	/// </summary>
	private Transform statsDisplay;

	public virtual void Start ()	{
		transform.GetChild(0).transform.GetComponent <Image>().color = new Color(0.9f,0.9f,0.9f,1f);
	}

	public virtual void OnPointerDown (PointerEventData data)	{
		if (itemID > 0)	{
			if (data.button == PointerEventData.InputButton.Right)	{
				for (int i = 0; i < ItemDatabase.items.Count; i++)	{
					if (ItemDatabase.items[i].itemID == itemID)	{
						// Every database entry whose ID matches is used, not just the first.
						ItemDatabase.items[i].UseItem(transform);
					}
				}
			}
			else if (data.button == PointerEventData.InputButton.Left)	{
				// Left click closes the popup so it does not stay over the slot during a drag.
				if (statsDisplay)
					Destroy(statsDisplay.gameObject);
			}
		}
	}

	public virtual void OnDrop (PointerEventData data)	{
		if (data.button == PointerEventData.InputButton.Left)	{
			if (swapItem != null)	{
				// Dropping on a different slot swaps all three values and the icon; the target may
				// be empty, which moves the item and leaves the source empty.
				if (swapItem != transform)	{
					swapItem.transform.GetChild(0).transform.GetComponent <Image>().color = new Color(0.9f,0.9f,0.9f,1f);
					Cursor.SetCursor(null,Vector2.zero,CursorMode.Auto);

					var swapItemSlot = swapItem.transform.GetComponent(typeof(ItemSlot)) as ItemSlot;
					var ownItemSlot = transform.GetComponent(typeof(ItemSlot)) as ItemSlot;

					int swapitemID = swapItemSlot.itemID;
					int swapcurStack = swapItemSlot.curStack;
					int swapmaxStack = swapItemSlot.maxStack;
					Sprite swapitemSprite = swapItemSlot.transform.GetChild(0).transform.GetComponent <Image>().sprite;

					swapItemSlot.itemID = ownItemSlot.itemID;
					swapItemSlot.curStack = ownItemSlot.curStack;
					swapItemSlot.maxStack = ownItemSlot.maxStack;
					swapItemSlot.transform.GetChild(0).transform.GetComponent <Image>().sprite = ownItemSlot.transform.GetChild(0).transform.GetComponent <Image>().sprite;
					// The icon is shown only when a sprite is present, so an empty slot swapped in
					// stays hidden.
					if (swapItemSlot.transform.GetChild(0).transform.GetComponent <Image>().sprite != null)
						swapItemSlot.transform.GetChild(0).transform.GetComponent <Image>().enabled = true;
					else
						swapItemSlot.transform.GetChild(0).transform.GetComponent <Image>().enabled = false;
					swapItemSlot.transform.GetChild(1).transform.GetComponent <Text>().text = swapItemSlot.curStack.ToString();
					// Count text shows only above one item, the same rule AddItem and RemoveItem
					// follow.
					if (swapItemSlot.curStack > 1)
						swapItemSlot.transform.GetChild(1).transform.GetComponent <Text>().enabled = true;
					else
						swapItemSlot.transform.GetChild(1).transform.GetComponent <Text>().enabled = false;

					ownItemSlot.itemID = swapitemID;
					ownItemSlot.curStack = swapcurStack;
					ownItemSlot.maxStack = swapmaxStack;
					ownItemSlot.transform.GetChild(0).transform.GetComponent <Image>().sprite = swapitemSprite;
					if (swapitemSprite != null)
						ownItemSlot.transform.GetChild(0).transform.GetComponent <Image>().enabled = true;
					else
						ownItemSlot.transform.GetChild(0).transform.GetComponent <Image>().enabled = false;
					ownItemSlot.transform.GetChild(1).transform.GetComponent <Text>().text = ownItemSlot.curStack.ToString();
					if (ownItemSlot.curStack > 1)
						ownItemSlot.transform.GetChild(1).transform.GetComponent <Text>().enabled = true;
					else
						ownItemSlot.transform.GetChild(1).transform.GetComponent <Text>().enabled = false;

					swapItem = null;
				}
				else	{
					// Dropping back on the source slot only restores its tint and the cursor.
					transform.GetChild(0).transform.GetComponent <Image>().color = new Color(0.9f,0.9f,0.9f,1f);
					Cursor.SetCursor(null,Vector2.zero,CursorMode.Auto);
					swapItem = null;
				}
			}
		}
	}

	public virtual void OnPointerEnter (PointerEventData data)	{
		if (itemID > 0)	{
			if (swapItem == null)	{
				transform.GetChild(0).transform.GetComponent <Image>().color = Color.white;

				statsDisplay = Instantiate(CharacterProperties.inventoryScript.statsDisplay) as Transform;
				statsDisplay.SetParent(transform);
				// The popup is parented to the slot first so this offset, one slot width left and
				// one slot height up, is relative to the slot; reparenting to the root then keeps
				// that world position while drawing it outside the slot.
				statsDisplay.transform.GetComponent <Image>().GetComponent <RectTransform>().anchoredPosition = (new Vector2(-transform.transform.GetComponent <Image>().GetComponent <RectTransform>().sizeDelta.x,transform.transform.GetComponent <Image>().GetComponent <RectTransform>().sizeDelta.y));
				statsDisplay.SetParent(transform.root.transform);

				// Uses the same product as Inventory.UpdateUIScale so the popup matches the
				// panel's size.
				float adjustedScale = CharacterProperties.inventoryScript.UIScale*CharacterProperties.inventoryScript.baseScale;
				(statsDisplay.transform.GetComponent <Image>().GetComponent <RectTransform>()).transform.localScale = new Vector3(adjustedScale,adjustedScale,adjustedScale);

				for (int i = 0; i < ItemDatabase.items.Count; i++)	{
					if (ItemDatabase.items[i].itemID == itemID)	{
						ItemDatabase.items[i].DisplayItemStats(statsDisplay);
					}
				}
			}
		}
	}

	public virtual void OnPointerExit (PointerEventData data)	{
		if (itemID > 0)	{
			if (swapItem == null)	{
				transform.GetChild(0).transform.GetComponent <Image>().color = new Color(0.9f,0.9f,0.9f,1f);
				if (statsDisplay)
					Destroy(statsDisplay.gameObject);
			}
		}
	}

	public virtual void OnDrag (PointerEventData data)	{
		if (itemID > 0)	{
			if (data.button == PointerEventData.InputButton.Left)	{
				if (swapItem == null)	{
					swapItem = transform;
					transform.GetChild(0).transform.GetComponent <Image>().color = Color.grey;
					// The cursor becomes the item's icon texture until OnDrop resets it.
					Cursor.SetCursor(transform.GetChild(0).transform.GetComponent <Image>().sprite.texture,Vector2.zero,CursorMode.ForceSoftware);
				}
			}
		}
	}

	public virtual void RemoveItem ()	{

		// One item is removed; reaching zero returns the slot to the empty state AddItem looks
		// for.
		curStack--;

		if (curStack <= 0)	{
			itemID = 0;
			curStack = 0;
			maxStack = 0;
			transform.GetChild(0).transform.GetComponent <Image>().sprite = null;
			transform.GetChild(0).transform.GetComponent <Image>().enabled = false;
			transform.GetChild(1).transform.GetComponent <Text>().text = string.Empty;
			transform.GetChild(1).transform.GetComponent <Text>().enabled = false;
			if (statsDisplay)
				Destroy(statsDisplay.gameObject);
		}
		else	{
			transform.GetChild(1).transform.GetComponent <Text>().text = curStack.ToString();
			// For example, a stack of 2 becomes 1, whose text is set to 1 but hidden.
			transform.GetChild(1).transform.GetComponent <Text>().enabled = curStack > 1;
		}
	}
}
