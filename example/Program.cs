/*
 * Drives the demo from top-level statements: local functions format what the GUI recorded and
 * where the sky colour stands, and the main loop calls Host.Frame once per pass with scripted
 * inputs at fixed frame numbers. Branches that run several frames advance the counter to match,
 * frame 0 also exercises the inventory by calling its handlers directly, and a status line is
 * printed every 60 frames, at 128 and 132, and whenever the nearest sky phase changes. Host.Quit
 * ends play.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The start: builds the scene, runs a little over one game day at timeSpeed 2000 (one game minute
// a frame) and plays the inputs a player would give, printing what changes on screen.
var scene = DemoScene.Build();
Host.Load();
var sky = scene.sky;

// Both read this frame's GUI.shown list: boxes are the texts containing " : ", buttons those
// containing a bracket.
string Boxes() => string.Join(" | ", GUI.shown.Where(text => text.Contains(" : ")));
string Buttons() => string.Join(" ", GUI.shown.Where(text => text.Contains("[")));
// The phase whose top colour the sky is nearest to.
string Nearest()
{
	var phases = new (string name, Color top)[] {
		("sunrise", sky.ColorsOfTheDay.SunRiseColors.sunRiseColorTop), ("day", sky.ColorsOfTheDay.DayColors.dayColorTop),
		("sunset", sky.ColorsOfTheDay.SunSetColors.sunSetColorTop), ("night", sky.ColorsOfTheDay.NightColors.nightColorTop) };
	var top = SkyProject.topColor;
	// Sum of absolute r, g, b differences; if the sky top is exactly the day colour (0.2, 0.5, 1),
	// day scores 0. OrderBy is stable, so a tie goes to the phase listed first.
	return phases.OrderBy(p => Math.Abs(p.top.r - top.r) + Math.Abs(p.top.g - top.g) + Math.Abs(p.top.b - top.b)).First().name;
}
string Sky() => $"sky top {SkyProject.topColor} bottom {SkyProject.bottomColor} (nearest {Nearest()})";
var shownPhase = "";
void Status() => Console.WriteLine($"{Boxes()}\n    {Sky()}; sun {sky.LightSettings.Sun.transform.position}{(sky.LightSettings.Sun.activeSelf ? "" : " (light off)")} {(sky.LightSettings.Moon.activeSelf ? "moon up" : "moon down")}; rain emission {scene.rain.emissionRate}");
// A point 10 pixels right and down from a corner given as its distance from the right edge and its
// y.
Vector2 Click(float fromRight, float y) => new Vector2(Screen.width - fromRight + 10, y + 10);
ItemSlot Slot(int i) => scene.inventory.itemSlots[i].GetComponent<ItemSlot>();
// First throws if a slot holds an id missing from the database; the icon is read from the slot's
// first child.
void Slots() => Console.WriteLine("    slots: " + string.Join(", ", scene.inventory.itemSlots.Take(5).Select(s => s.GetComponent<ItemSlot>())
	.Select(s => s.itemID > 0 ? $"{s.name} {ItemDatabase.items.First(i => i.itemID == s.itemID).itemName} x{s.curStack} ({s.transform.GetChild(0).GetComponent<Image>().sprite.name})" : s.name + " empty")));

for (int frame = 0; frame <= 1500; frame++)
{
	if (frame == 100)
	{
		Console.WriteLine("> click Rain");
		Host.Frame(Click(350, 20));
	}
	else if (frame == 130)
	{
		Console.WriteLine("> click Rain again");
		Host.Frame(Click(350, 20));
	}
	else if (frame == 200)
	{
		for (int i = 0; i < 2; i++)
		{
			Host.Frame(Click(500, 20));
			Host.Frame();
			Console.WriteLine($"> click Calendar\n    buttons: {Buttons()}; calendar boxes: [{Boxes()}]");
		}
		// Four frames ran here; adding 3, plus the loop's own step, makes the next pass frame 204.
		frame += 3;
	}
	else if (frame == 300)
	{
		Console.WriteLine("> click Change Colors, then Custom Colors?, then the Red and Bottom Blue sliders at three quarters");
		Host.Frame(Click(200, 20));
		Host.Frame(Click(200, 100));
		Host.Frame(new Vector2(Screen.width - 500 + 48, 125));
		Host.Frame(new Vector2(Screen.width - 300 + 48, 155));
		Host.Frame();
		// Five frames ran, so 4 is added and the next pass is frame 305.
		frame += 4;
		Console.WriteLine($"    buttons: {Buttons()}; custom top {ChangeSkyColors.instanceChangeColors.topColor} bottom {ChangeSkyColors.instanceChangeColors.bottomColor}\n    {Sky()}");
	}
	else if (frame == 320)
	{
		Console.WriteLine("> click Change Colors again");
		Host.Frame(Click(200, 20));
	}
	else if (frame == 400 || frame == 401)
	{
		// Frames 400 and 401 both press i, so the two lines show the display state after each
		// press.
		Host.Frame(key: "i");
		Console.WriteLine($"> key i: inventory {(scene.inventory.display.activeSelf ? "shown" : "hidden")}");
	}
	else if (frame == 1000)
	{
		Console.WriteLine("> click Summer");
		Host.Frame(Click(700, 60));
		Host.Frame();
		frame++;
		var grass = scene.terrain.terrainData.detailPrototypes[0];
		Console.WriteLine($"    {Boxes()}\n    summer splash shown: {sky.SplashScreens.SplashTextures.summerSplash.enabled}; grass {grass.healthyColor}; ground texture {scene.terrain.terrainData.splatPrototypes[0].texture.name}");
	}
	else
		Host.Frame();

	// Runs after the first frame, once Awake and Start have been sent.
	if (frame == 0)
	{
		Console.WriteLine($"Inventory: {scene.inventory.itemSlots.Count} slots, panel {scene.inventory.display.GetComponent<RectTransform>().sizeDelta}, title font {scene.inventory.banner.transform.GetChild(0).GetComponent<Text>().fontSize}");
		foreach (var cube in scene.cubes)
		{
			Console.WriteLine($"> pick up {cube.name}");
			cube.AddItem();
		}
		Slots();
		Console.WriteLine($"> right-click {Slot(0).name}: player colour {scene.player.GetComponent<Renderer>().material.color}");
		Slot(0).OnPointerDown(new PointerEventData { button = PointerEventData.InputButton.Right });
		Console.WriteLine($"    player colour now {scene.player.GetComponent<Renderer>().material.color}");
		Slots();
		Console.WriteLine($"> hover {Slot(1).name}");
		Slot(1).OnPointerEnter(new PointerEventData());
		var tooltip = GameObject.Find("/Canvas/StatsDisplay");
		Console.WriteLine("    tooltip: " + string.Join(" | ", tooltip.transform.GetComponentsInChildren<Text>().Select(t => t.text)));
		Slot(1).OnPointerExit(new PointerEventData());
		Console.WriteLine($"> pointer out: tooltip {(GameObject.Find("/Canvas/StatsDisplay") ? "shown" : "gone")}");
		Console.WriteLine($"> drag {Slot(0).name} and drop it on {Slot(2).name}");
		Slot(0).OnDrag(new PointerEventData());
		Console.WriteLine($"    cursor: {Cursor.current.name}");
		Slot(2).OnDrop(new PointerEventData());
		Slots();
	}
	if (frame % 60 == 0 || frame == 128 || frame == 132 || Nearest() != shownPhase)
		Status();
	// Updated every pass so that only a change of phase triggers the extra status line.
	shownPhase = Nearest();
}
Host.Quit();
