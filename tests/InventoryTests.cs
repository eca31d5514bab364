/*
 * Exercises the inventory by calling, on the scene's slots and world cubes, the pickup and pointer
 * methods that the scene and EventSystem would call, then reading each slot's fields and its icon
 * and amount children. SceneTest builds a fresh scene for each test and clears the item database,
 * the dragged slot and the cursor. A test therefore sees only the items registered when the scene
 * loads, plus any it adds itself. Fields such as totalSlots are set before Start, which loads the
 * scene and plays its first frame.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class InventoryTests : SceneTest
{
	ItemSlot Slot(int index) => scene.inventory.itemSlots[index].GetComponent<ItemSlot>();
	/// <summary>
	/// A slot keeps its icon Image as child 0 and its amount Text as child 1; GetChild throws if a
	/// slot has fewer children.
	/// </summary>
	static Image Icon(ItemSlot slot) => slot.transform.GetChild(0).GetComponent<Image>();
	static Text Amount(ItemSlot slot) => slot.transform.GetChild(1).GetComponent<Text>();
	/// <summary>
	/// The cast throws unless the GameObject was built with a RectTransform among its component
	/// types.
	/// </summary>
	static RectTransform Rect(GameObject gameObject) => (RectTransform)gameObject.transform;
	static PointerEventData Press(PointerEventData.InputButton button) => new PointerEventData { button = button };
	/// <summary>
	/// GetComponentsInChildren lists the root's own Texts first, then each child's subtree in
	/// order, so expected strings follow the hierarchy, and an empty Text still leaves its
	/// separator, as in "|  |".
	/// </summary>
	static string Texts(Transform stats) => string.Join(" | ", stats.GetComponentsInChildren<Text>().Select(text => text.text));

	static AquireItem Cube(int itemID)
	{
		// An extra pickup on its own root GameObject, for tests that need more of an item than the
		// scene holds; itemID is set after AddComponent has already filled the public fields.
		var cube = new GameObject("World cube", typeof(AquireItem)).GetComponent<AquireItem>();
		cube.itemID = itemID;
		return cube;
	}

	/// <summary>The scene loads and plays its first frame, in which the inventory starts.</summary>
	static void Start()
	{
		Host.Load();
		Host.Frame();
	}

	[Fact]
	public void TheDatabaseRegistersTheThreeCubes()
	{
		// Only Load runs here, so the three items are registered before any frame is played.
		Host.Load();
		Assert.Equal(new[] { (1, "Red Cube", "icon_redCube"), (2, "Blue Cube", "icon_blueCube"), (3, "Yellow Cube", "icon_yellowCube") },
			ItemDatabase.items.Select(item => (item.itemID, item.itemName, item.itemIcon.name)));
		Assert.All(ItemDatabase.items, item => Assert.Equal((5, Item.ItemType.Cube, 15), (item.maxStack, item.itemType, item.maxDurability)));
		var red = (ItemCube)ItemDatabase.items[0];
		// In Unity, Color.yellow is (1, 0.92156863, 0.015686275), which matches the Legendary row
		// of the rarity table below.
		Assert.Equal((ItemCube.CubeType.Red, 13, 3, 5, Item.Rarity.Legendary, Color.yellow), (red.cubeType, red.curDurability, red.weight, red.cost, red.rarity, red.rareColor));
	}

	[Theory]
	[InlineData(Item.Rarity.Trash, 0.5f, 0.5f, 0.5f)]
	[InlineData(Item.Rarity.Common, 1, 1, 1)]
	[InlineData(Item.Rarity.Uncommon, 0, 1, 0)]
	[InlineData(Item.Rarity.Rare, 0, 0, 1)]
	[InlineData(Item.Rarity.Legendary, 1, 0.92156863f, 0.015686275f)]
	[InlineData(Item.Rarity.Ultimate, 1, 0, 0)]
	public void EachRarityHasItsColour(Item.Rarity rarity, float r, float g, float b)
	{
		// Near sums the four channel differences and compares the total against 1e-4, which
		// absorbs rounding in fractions such as 0.92156863.
		Near(new Color(r, g, b), new ItemCube("Cube", 9, "", "", 5, ItemCube.CubeType.Red, 1, 1, 1, 1, rarity).rareColor);
		Near(new Color(r, g, b), new ItemWeapon("Blade", 9, "", "", 1, 1, 1, ItemWeapon.WeaponType.Sword, 1, 1, 1, 1, rarity).rareColor);
	}

	[Fact]
	public void ThePanelIsSizedFromTheGridAndLaysOutTheSlots()
	{
		Start();
		var inventory = scene.inventory;
		Assert.Equal((new Vector2(280, 280), new Vector2(20, 280), new Vector2(280, 47), new Vector2(0, 303)),
			(Rect(inventory.display).sizeDelta, Rect(inventory.scrollBar).sizeDelta, Rect(inventory.banner).sizeDelta, Rect(inventory.banner).anchoredPosition));
		Assert.Equal(17, inventory.banner.transform.GetChild(0).GetComponent<Text>().fontSize);
		Assert.Equal((new Vector2(260, 260), new Vector2(-10, 10)), (Rect(inventory.scrollArea.transform.parent.gameObject).sizeDelta, Rect(inventory.scrollArea.transform.parent.gameObject).anchoredPosition));
		Assert.Equal(Enumerable.Range(1, 15).Select(i => "Slot " + i), inventory.itemSlots.Select(slot => slot.name));
		Assert.All(inventory.itemSlots, slot => Assert.Same(inventory.scrollArea.transform, slot.transform.parent));
		// Slot 1 sits 52 to the right of slot 0 and slot 5 sits 52 below it, so the 50-wide slots
		// are laid out five to a row on a 52 pitch.
		Assert.Equal(new[] { new Vector2(-209, 229), new Vector2(-157, 229), new Vector2(-209, 177) },
			new[] { 0, 1, 5 }.Select(i => Rect(inventory.itemSlots[i]).anchoredPosition));
		Assert.Equal((new Vector2(50, 50), 12), (Rect(inventory.itemSlots[0]).sizeDelta, Amount(Slot(0)).fontSize));
		Assert.Equal((1f, new Vector2(-20, 0)), (inventory.display.transform.localScale.x, Rect(inventory.display).anchoredPosition));
	}

	[Theory]
	[InlineData(15, 280, -20, 125)]
	[InlineData(26, 312, -52, 1)]
	public void TheScrollContentHoldsEveryRow(int totalSlots, float height, float offset, float lastSlotY)
	{
		scene.inventory.totalSlots = totalSlots;
		Start();
		// The expected numbers fit a content height equal to the larger of 280 and 52 per
		// five-slot row, an offset of 260 minus that height, and rows shifted up by the height
		// above 280. For example, 26 slots make six rows: 6 × 52 = 312, the offset is −52, and the
		// last slot, on row 5, sits at 229 + 32 − 5 × 52 = 1.
		Assert.Equal((new Vector2(260, height), new Vector2(0, offset)), (Rect(scene.inventory.scrollArea).sizeDelta, Rect(scene.inventory.scrollArea).anchoredPosition));
		Assert.Equal(lastSlotY, Rect(scene.inventory.itemSlots.Last()).anchoredPosition.y);
	}

	[Fact]
	public void ThePanelScalesWithTheScreenAndUIScaleAndTheIKeyHidesIt()
	{
		Screen.height = 540;
		Start();
		// Halving the screen height halves both the panel's scale and its −20 offset; setting
		// UIScale to 2 on the next frame brings both back, so the two factors multiply.
		Assert.Equal((0.5f, new Vector2(-10, 0)), (scene.inventory.display.transform.localScale.y, Rect(scene.inventory.display).anchoredPosition));
		scene.inventory.UIScale = 2;
		Host.Frame();
		Assert.Equal((1f, new Vector2(-20, 0)), (scene.inventory.display.transform.localScale.y, Rect(scene.inventory.display).anchoredPosition));

		Host.Frame(key: "i");
		Assert.False(scene.inventory.display.activeSelf);
		Host.Frame(key: "i");
		Assert.True(scene.inventory.display.activeSelf);
	}

	[Fact]
	public void APickUpJoinsItsKindOrFillsTheFirstEmptySlot()
	{
		Start();
		var cubes = scene.cubes;
		cubes[0].AddItem();
		Assert.Equal((1, 1, 5), (Slot(0).itemID, Slot(0).curStack, Slot(0).maxStack));
		Assert.Equal(("icon_redCube", true, false), (Icon(Slot(0)).sprite.name, Icon(Slot(0)).enabled, Amount(Slot(0)).enabled));
		// A picked-up cube is destroyed, and a destroyed Object converts to false.
		Assert.False(cubes[0]);

		cubes[1].AddItem();
		cubes[2].AddItem();
		// scene.cubes 0 and 1 hold the same item, so the second stacks into slot 0 and its amount
		// text appears at 2; cube 2 is a different item and takes slot 1.
		Assert.Equal((2, "2", true), (Slot(0).curStack, Amount(Slot(0)).text, Amount(Slot(0)).enabled));
		Assert.Equal((2, 1), (Slot(1).itemID, Slot(1).curStack));
		Assert.False(cubes[1] || cubes[2]);
	}

	[Fact]
	public void AFullStackTakesTheNextSlotAndWithNoRoomTheCubeStays()
	{
		scene.inventory.totalSlots = 2;
		Start();
		for (int i = 0; i < 6; i++)
			Cube(1).AddItem();
		// Six of item 1 go into two slots: slot 0 fills to its max of 5 and the sixth opens slot
		// 1.
		Assert.Equal((5, 1), (Slot(0).curStack, Slot(1).curStack));

		var blue = Cube(2);
		// Both slots already hold item 1, so item 2 finds no slot; the message is logged and the
		// cube is left in the world.
		Assert.Equal("Inventory is full!", Log(blue.AddItem).Trim());
		Assert.True(blue);
		Assert.Equal((1, 1), (Slot(0).itemID, Slot(1).itemID));
	}

	[Fact]
	public void AWorldCubeSpinsAndBobs()
	{
		var cube = scene.cubes[0].transform;
		Start();
		// Start has already played one frame, so these 199 make 200 in all; each sample is the
		// cube's height after its frame.
		var heights = Enumerable.Range(0, 199).Select(i => { Host.Frame(); return cube.position.y; }).ToList();
		int top = heights.IndexOf(heights.Max());
		Assert.InRange(heights[top], 1f, 1.006f);
		// By the end the cube has come down from its peak near 1 only to about 0.75, while its
		// lowest point over the whole run is near 0.5.
		Assert.InRange(heights.Skip(top).Min(), 0.744f, 0.75f);
		Assert.InRange(heights.Min(), 0.5f, 0.51f);
		// 200 fixed steps turn it 200 degrees about y.
		Assert.Equal(200, 2 * MathF.Atan2(cube.rotation.y, cube.rotation.w) * 180 / MathF.PI, 2);
	}

	[Theory]
	[InlineData(0, 1, 0.8f, 0.8f)]
	[InlineData(2, 0.8f, 0.8f, 1)]
	[InlineData(3, 1, 0.98431373f, 0.80313725f)]
	public void RightClickUsesACubeOnThePlayerAndEmptiesTheSlotAtZero(int cube, float r, float g, float b)
	{
		Start();
		scene.cubes[cube].AddItem();
		Slot(0).OnPointerDown(Press(PointerEventData.InputButton.Right));
		Near(new Color(r, g, b), scene.player.GetComponent<Renderer>().material.color);
		// Using the only cube empties the slot completely: id, stack and max go to 0, the icon
		// loses its sprite and is hidden, and the amount text is cleared and hidden.
		Assert.Equal((0, 0, 0, null, false, "", false), (Slot(0).itemID, Slot(0).curStack, Slot(0).maxStack, Icon(Slot(0)).sprite, Icon(Slot(0)).enabled, Amount(Slot(0)).text, Amount(Slot(0)).enabled));
	}

	[Fact]
	public void UsingOneOfAStackLeavesTheRestAndAWeaponIsEquipped()
	{
		Start();
		scene.cubes[0].AddItem();
		scene.cubes[1].AddItem();
		Slot(0).OnPointerDown(Press(PointerEventData.InputButton.Left));
		Assert.Equal(2, Slot(0).curStack);
		Slot(0).OnPointerDown(Press(PointerEventData.InputButton.Right));
		Assert.Equal((1, "1"), (Slot(0).curStack, Amount(Slot(0)).text));

		ItemDatabase.items.Add(new ItemWeapon("Short Sword", 4, "", "", 1, 12, 3, ItemWeapon.WeaponType.Sword, 40, 35, 6, 20, Item.Rarity.Rare));
		(Slot(1).itemID, Slot(1).curStack) = (4, 1);
		Assert.Equal("Short Sword Equipped.", Log(() => Slot(1).OnPointerDown(Press(PointerEventData.InputButton.Right))).Trim());
		Assert.Equal(1, Slot(1).curStack);
	}

	[Fact]
	public void HoveringAFilledSlotShowsItsStatsUntilThePointerLeavesOrClicks()
	{
		Start();
		scene.cubes[0].AddItem();
		scene.inventory.UIScale = 0.5f;
		Slot(0).OnPointerEnter(new PointerEventData());
		var tooltip = GameObject.Find("/Canvas/StatsDisplay");
		Assert.Equal("Red Cube | 'This cube is covered in wet red paint!' | Red Cube | Durability: 13 / 15 | Weight: 3 |  |  | 5 gold", Texts(tooltip.transform));
		// The tooltip's title takes the Legendary colour, its scale follows the UIScale set before
		// hovering, and the hovered icon turns white. The inventory's own statsDisplay stays
		// blank, so the tooltip is a separate object under the Canvas.
		Assert.Equal((Color.yellow, 0.5f, Color.white), (tooltip.transform.GetChild(0).GetComponent<Text>().color, tooltip.transform.localScale.x, Icon(Slot(0)).color));
		Assert.Equal("", Texts(scene.inventory.statsDisplay).Replace(" | ", ""));

		Slot(0).OnPointerExit(new PointerEventData());
		// Find returns null for an object that is either inactive or gone, and the icon goes back
		// to 0.9 grey.
		Assert.Null(GameObject.Find("/Canvas/StatsDisplay"));
		Assert.Equal(new Color(0.9f, 0.9f, 0.9f), Icon(Slot(0)).color);

		Slot(0).OnPointerEnter(new PointerEventData());
		Slot(0).OnPointerDown(Press(PointerEventData.InputButton.Left));
		Assert.Null(GameObject.Find("/Canvas/StatsDisplay"));

		Slot(1).OnPointerEnter(new PointerEventData());
		// Slot 1 is empty, and while a drag is held in swapItem, hovering the filled slot 0 shows
		// no tooltip either.
		ItemSlot.swapItem = Slot(1).transform;
		Slot(0).OnPointerEnter(new PointerEventData());
		Assert.Null(GameObject.Find("/Canvas/StatsDisplay"));
	}

	[Fact]
	public void DroppingADraggedSlotOnAnotherSwapsThem()
	{
		Start();
		foreach (var cube in scene.cubes.Take(3))
			cube.AddItem();
		Slot(0).OnDrag(Press(PointerEventData.InputButton.Left));
		// A left drag stores the slot's transform as the dragged slot, greys its icon and shows
		// the item's icon as the cursor.
		Assert.Equal((Slot(0).transform, Color.grey, "icon_redCube"), (ItemSlot.swapItem, Icon(Slot(0)).color, Cursor.current.name));

		Slot(1).OnDrop(Press(PointerEventData.InputButton.Left));
		// The drop exchanges id, stack, icon and amount between the two slots; blue's single item
		// keeps its amount text hidden.
		Assert.Equal((2, 1, "icon_blueCube", "1", false), (Slot(0).itemID, Slot(0).curStack, Icon(Slot(0)).sprite.name, Amount(Slot(0)).text, Amount(Slot(0)).enabled));
		Assert.Equal((1, 2, "icon_redCube", "2", true), (Slot(1).itemID, Slot(1).curStack, Icon(Slot(1)).sprite.name, Amount(Slot(1)).text, Amount(Slot(1)).enabled));
		Assert.Equal((null, null, new Color(0.9f, 0.9f, 0.9f)), (ItemSlot.swapItem, Cursor.current, Icon(Slot(0)).color));

		Slot(1).OnDrag(Press(PointerEventData.InputButton.Left));
		Slot(4).OnDrop(Press(PointerEventData.InputButton.Left));
		// Dropping onto an empty slot moves the whole stack there and leaves the source slot
		// empty.
		Assert.Equal((0, null, false), (Slot(1).itemID, Icon(Slot(1)).sprite, Icon(Slot(1)).enabled));
		Assert.Equal((1, 2, true), (Slot(4).itemID, Slot(4).curStack, Icon(Slot(4)).enabled));
	}

	[Fact]
	public void DroppingASlotOnItselfCancelsTheDrag()
	{
		Start();
		scene.cubes[0].AddItem();
		Slot(0).OnDrag(Press(PointerEventData.InputButton.Right));
		Assert.Null(ItemSlot.swapItem);
		Slot(0).OnDrag(Press(PointerEventData.InputButton.Left));
		// Dropping onto the dragged slot itself clears the drag and the cursor and keeps the item
		// where it was.
		Slot(0).OnDrop(Press(PointerEventData.InputButton.Left));
		Assert.Equal((null, null, 1, new Color(0.9f, 0.9f, 0.9f)), (ItemSlot.swapItem, Cursor.current, Slot(0).itemID, Icon(Slot(0)).color));
	}

	[Fact]
	public void AWeaponFillsTheStatsDisplayWithItsStats()
	{
		var sword = new ItemWeapon("Short Sword", 4, "A plain blade.", "", 1, 12, 3, ItemWeapon.WeaponType.Sword, 40, 35, 6, 20, Item.Rarity.Rare);
		// Only the scene is built here. DisplayItemStats fills the given stats transform directly,
		// and its title takes the Rare colour, blue.
		sword.DisplayItemStats(scene.inventory.statsDisplay);
		Assert.Equal("Short Sword | A plain blade. | Sword | Damage: 12 | Speed: 3 | Durability: 35 / 40 | Weight: 6 | 20 gold", Texts(scene.inventory.statsDisplay));
		Assert.Equal(Color.blue, scene.inventory.statsDisplay.GetChild(0).GetComponent<Text>().color);
	}
}
