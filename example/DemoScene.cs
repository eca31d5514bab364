/*
 * Assembles the whole demo in code and returns a DemoScene whose fields point at the pieces the
 * program reads back. Build works in one pass: screen and fog, the player with a camera aimed at
 * it, the sky sphere with rain and four hidden splash textures, the terrain, every sky setting,
 * the demo panel, the inventory UI and its templates, then the item database and five pickup
 * cubes. It only creates objects and writes fields, so when the program calls Host.Load
 * afterwards, Awake finds every value already set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the Unity scene would hold, built in code, with the settings a scene would set.
/// </summary>
public class DemoScene
{
	public Camera mainCamera;
	public SkyProject sky;
	public GameObject sunLight, sun, sunHorizon, moon, clouds;
	public ParticleSystem rain;
	public Terrain terrain;
	public ExampleManager manager;
	public Inventory inventory;
	public GameObject player;
	public AquireItem[] cubes;

	public static DemoScene Build()
	{
		var scene = new DemoScene();
		// The program measures its clicks from the right edge of this width: Click(350, 20) lands
		// at x 1920 - 350 + 10 = 1580, so changing the width moves every scripted click.
		Screen.width = 1920;
		Screen.height = 1080;
		RenderSettings.fog = true;

		// The player, and the camera that follows it
		scene.player = new GameObject("Player", typeof(Renderer), typeof(CharacterProperties));
		scene.player.GetComponent<Renderer>().material.color = Color.white;
		var camera = new GameObject("Main Camera", typeof(Camera), typeof(SmoothLookAt));
		camera.transform.position = new Vector3(0, 2, -10);
		camera.GetComponent<SmoothLookAt>().target = scene.player.transform;
		scene.mainCamera = camera.GetComponent<Camera>();

		// The sky sphere with its sun, moon, helpers and clouds
		var sphere = new GameObject("SkySphere", typeof(MeshFilter));
		sphere.GetComponent<MeshFilter>().sharedMesh = new Mesh { uv = new[] { new Vector2(0, 0.1f), new Vector2(0, 0.6f), new Vector2(0, 1.1f) } };
		// Hierarchy built here: SkySphere > Sun & Moon > SunLight > Sun > SunHorizon, with Moon a
		// second child of Sun & Moon.
		var sunAndMoon = Child(sphere, "Sun & Moon");
		scene.sunLight = Child(sunAndMoon, "SunLight", typeof(Light));
		scene.sun = Child(scene.sunLight, "Sun", typeof(Renderer));
		scene.sunHorizon = Child(scene.sun, "SunHorizon", typeof(Renderer));
		// Each renderer has its own material, so the two tints, alpha 0.6 for the sun and 0.5 for
		// its horizon, stay apart.
		scene.sun.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(1, 0.9f, 0.6f, 0.6f));
		scene.sunHorizon.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(1, 0.5f, 0.2f, 0.5f));
		scene.moon = Child(sunAndMoon, "Moon");
		var sunrise = Child(sphere, "SunriseHelper");
		// Parented first, then placed, so these are world positions 100 units either side of the
		// origin on x; they become the sky's sunrise and sunset helpers below.
		sunrise.transform.position = new Vector3(-100, 0, 0);
		var sunset = Child(sphere, "SunsetHelper");
		sunset.transform.position = new Vector3(100, 0, 0);
		scene.clouds = Child(sphere, "Clouds", typeof(Renderer));
		scene.rain = new GameObject("Rain", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
		var splashes = new GUITexture[4];
		for (int i = 0; i < 4; i++)
		{
			// Casting i to seasonsTime names each splash by that enum's member for 0 to 3, or by
			// the bare number where none exists; all start disabled, and index order matches the
			// spring, summer, autumn and winter splash fields set below.
			splashes[i] = new GameObject("Splash " + (seasonsTime)i, typeof(GUITexture)).GetComponent<GUITexture>();
			splashes[i].enabled = false;
		}

		// The terrain, with grass, a ground texture and a tree
		scene.terrain = new GameObject("Terrain", typeof(Terrain)).GetComponent<Terrain>();
		// Assigned as whole arrays because the terrain data hands out copies: changing an element
		// read back from it would not reach the terrain. The program later reads the first detail
		// prototype's healthy colour and the ground texture's name.
		scene.terrain.terrainData.detailPrototypes = new[] { new DetailPrototype(), new DetailPrototype(), new DetailPrototype() };
		scene.terrain.terrainData.splatPrototypes = new[] { new SplatPrototype { texture = new Texture2D { name = "Ground" } } };
		scene.terrain.terrainData.treePrototypes = new[] { new TreePrototype { prefab = new GameObject("Oak") } };

		// Added once its mesh and children exist; all settings below are in place before the host
		// sends Awake.
		var sky = scene.sky = sphere.AddComponent<SkyProject>();
		sky.GeneralSettings.mainCamera = scene.mainCamera;
		sky.GeneralSettings.Helpers.sunrise = sunrise.transform;
		sky.GeneralSettings.Helpers.sunset = sunset.transform;
		sky.ActualTimeGame.year = 1;
		sky.ActualTimeGame.timeSpeed = 2000;
		sky.ColorsOfTheDay.blendTimeColor = 0.2f;
		sky.ColorsOfTheDay.SunRiseColors.sunRiseColorTop = new Color(1, 0.6f, 0.3f);
		sky.ColorsOfTheDay.SunRiseColors.sunRiseColorBottom = new Color(1, 0.8f, 0.5f);
		sky.ColorsOfTheDay.DayColors.dayColorTop = new Color(0.2f, 0.5f, 1);
		sky.ColorsOfTheDay.DayColors.dayColorBottom = new Color(0.6f, 0.8f, 1);
		sky.ColorsOfTheDay.SunSetColors.sunSetColorTop = new Color(0.8f, 0.3f, 0.2f);
		sky.ColorsOfTheDay.SunSetColors.sunSetColorBottom = new Color(1, 0.5f, 0.3f);
		sky.LightSettings.Sun = scene.sunLight;
		sky.LightSettings.Moon = scene.moon;
		sky.LightSettings.dinamicLight = sky.LightSettings.moonInGame = sky.LightSettings.dinamicAmbientLight = true;
		sky.LightSettings.LightColors.SunRiseLight = new Color(1, 0.7f, 0.4f);
		sky.LightSettings.LightColors.DayLight = Color.white;
		sky.LightSettings.LightColors.SunSetLight = new Color(1, 0.5f, 0.3f);
		sky.LightSettings.LightColors.NightLight = new Color(0.2f, 0.2f, 0.4f);
		sky.LightSettings.Intensities.sunRiseIntensity = 0.6f;
		sky.LightSettings.Intensities.dayIntensity = 1;
		sky.LightSettings.Intensities.sunSetIntensity = 0.5f;
		sky.LightSettings.Intensities.nightIntensity = 0.1f;
		sky.LightSettings.LightAmbientColors.DayAmbientColor = new Color(0.8f, 0.8f, 0.8f);
		sky.LightSettings.LightAmbientColors.NightAmbientColor = new Color(0.1f, 0.1f, 0.2f);
		sky.FogSettings.dinamicFog = true;
		sky.FogSettings.ColorsFog.DayFog = new Color(0.7f, 0.8f, 0.9f);
		sky.CloudSettings.clouds = scene.clouds;
		sky.CloudSettings.CloudsColors.DayCloudsColor = Color.white;
		sky.Seasons.seasonsInGame = true;
		sky.Seasons.Spring.grassColorHealthySpring = new Color(0.3f, 0.9f, 0.3f);
		sky.Seasons.Spring.grassColorDrySpring = new Color(0.6f, 0.7f, 0.3f);
		sky.Seasons.Summer.grassColorHealthySummer = new Color(0.5f, 0.8f, 0.2f);
		sky.Seasons.Summer.summerTexturesSeason.texturesSummer = new[] { new Texture2D { name = "Summer ground" } };
		sky.Seasons.Winter.winterTrees.treesWinter = new[] { new GameObject("Snowy pine") };
		sky.SplashScreens.SplashScreensInGame = true;
		sky.SplashScreens.SplashTextures.springSplash = splashes[0];
		sky.SplashScreens.SplashTextures.summerSplash = splashes[1];
		sky.SplashScreens.SplashTextures.auttumSplash = splashes[2];
		sky.SplashScreens.SplashTextures.winterSplash = splashes[3];
		sky.Temperature.SpringTemperature.SunRiseTemperatureSpring.minimumSpring = 8;
		sky.Temperature.SpringTemperature.SunRiseTemperatureSpring.maximumSpring = 12;
		sky.Temperature.SpringTemperature.DayTemperatureSpring.minimumSpring = 15;
		sky.Temperature.SpringTemperature.DayTemperatureSpring.maximumSpring = 22;
		sky.Temperature.SpringTemperature.SunSetTemperatureSpring.minimumSpring = 10;
		sky.Temperature.SpringTemperature.SunSetTemperatureSpring.maximumSpring = 14;
		sky.Temperature.SpringTemperature.NightTemperatureSpring.minimumSpring = 2;
		sky.Temperature.SpringTemperature.NightTemperatureSpring.maximumSpring = 8;
		// Setting a field through a foreach variable compiles only because these holders are
		// classes, so the change reaches the sky's own objects; the rain loops below rely on the
		// same. The summer minimums are not set here.
		foreach (var summer in new[] { sky.Temperature.SummerTemperature.SunRiseTemperatureSummer, sky.Temperature.SummerTemperature.DayTemperatureSummer, sky.Temperature.SummerTemperature.SunSetTemperatureSummer, sky.Temperature.SummerTemperature.NightTemperatureSummer })
			summer.maximumSummer = 30;
		sky.Weather.weatherInGame = true;
		sky.Weather.RainSettings.rainInGame = true;
		sky.Weather.RainSettings.rain = scene.rain.gameObject;
		sky.Weather.RainSettings.blendTimeLightRain = sky.Weather.RainSettings.blendTimeHeavyRain = 0.2f;
		foreach (var seasonRain in new[] { sky.Weather.RainSettings.SpringRain, sky.Weather.RainSettings.SummerRain, sky.Weather.RainSettings.AuttumRain, sky.Weather.RainSettings.WinterRain })
		{
			seasonRain.rainPercentage = 30;
			seasonRain.rainTypePercentage = 50;
			seasonRain.LightRain.minimumTemperature = seasonRain.HeavyRain.minimumTemperature = -10;
			seasonRain.LightRain.maximumTemperature = seasonRain.HeavyRain.maximumTemperature = 40;
			foreach (var (rain, shade) in new[] { (seasonRain.LightRain, 0.5f), (seasonRain.HeavyRain, 0.3f) })
				foreach (var colors in new[] { rain.SunRiseColorsRain, rain.DayColorsRain, rain.SunSetColorsRain, rain.NightColorsRain })
				{
					// Worked through: light rain, shade 0.5, gets top (0.5, 0.5, 0.55), bottom
					// (0.6, 0.6, 0.65) and ambient (0.5, 0.5, 0.5); heavy rain, 0.3, gets (0.3,
					// 0.3, 0.35), (0.4, 0.4, 0.45) and (0.3, 0.3, 0.3), the same for all four
					// times of day.
					colors.topColor = new Color(shade, shade, shade + 0.05f);
					colors.bottomColor = new Color(shade + 0.1f, shade + 0.1f, shade + 0.15f);
					colors.ambientColor = new Color(shade, shade, shade);
				}
		}

		// The demo panel
		var panel = new GameObject("ExampleManager", typeof(ExampleManager), typeof(CalendarGUI), typeof(ChangeSkyColors), typeof(ActiveRain));
		scene.manager = panel.GetComponent<ExampleManager>();
		scene.manager.calendar = panel.GetComponent<CalendarGUI>();
		scene.manager.changeColors = panel.GetComponent<ChangeSkyColors>();
		scene.manager.rain = panel.GetComponent<ActiveRain>();
		scene.manager.changeColors.ambientColor = new Color(0.5f, 0.5f, 0.5f);

		// The inventory UI, with the item slot and stats display templates
		var canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Inventory));
		// Under the canvas, Display holds ScrollBar, Banner with its Title text, and ScrollView
		// with Content, which the inventory receives as its scroll area.
		var display = Child(canvas, "Display", typeof(RectTransform), typeof(Image));
		var scrollBar = Child(display, "ScrollBar", typeof(RectTransform), typeof(Image));
		var banner = Child(display, "Banner", typeof(RectTransform), typeof(Image));
		Child(banner, "Title", typeof(RectTransform), typeof(Text)).GetComponent<Text>().text = "Inventory";
		var scrollView = Child(display, "ScrollView", typeof(RectTransform), typeof(Image), typeof(MyScrollRect));
		var content = Child(scrollView, "Content", typeof(RectTransform), typeof(Image));
		// The slot and stats templates are made at the root, not under the canvas; the slot's Icon
		// and Amount start disabled, so it shows as an empty slot.
		var slot = new GameObject("ItemSlot", typeof(RectTransform), typeof(Image), typeof(ItemSlot));
		Child(slot, "Icon", typeof(RectTransform), typeof(Image)).GetComponent<Image>().enabled = false;
		Child(slot, "Amount", typeof(RectTransform), typeof(Text)).GetComponent<Text>().enabled = false;
		var stats = new GameObject("StatsDisplay", typeof(RectTransform), typeof(Image));
		foreach (var name in new[] { "Title", "Description", "ItemType", "Stat 1", "Stat 2", "Stat 3", "Stat 4", "Cost" })
			Child(stats, name, typeof(RectTransform), typeof(Text));
		scene.inventory = canvas.GetComponent<Inventory>();
		scene.inventory.display = display;
		scene.inventory.scrollBar = scrollBar;
		scene.inventory.banner = banner;
		scene.inventory.scrollArea = content;
		scene.inventory.itemSlot = slot;
		scene.inventory.statsDisplay = stats.transform;

		// The item database and the cubes lying in the world
		new GameObject("ItemDatabase", typeof(ItemDatabase));
		scene.cubes = new AquireItem[5];
		for (int i = 0; i < scene.cubes.Length; i++)
		{
			// Ids by index are 1, 1, 2, 3, 1, so three cubes share id 1 and the name World cube 1;
			// index 2 gets id 2 and sits at (4, 0.5, 3).
			int id = new[] { 1, 1, 2, 3, 1 }[i];
			scene.cubes[i] = new GameObject("World cube " + id, typeof(AquireItem)).GetComponent<AquireItem>();
			scene.cubes[i].itemID = id;
			scene.cubes[i].transform.position = new Vector3(2 * i, 0.5f, 3);
		}
		return scene;
	}

	/// <summary>
	/// Creates the object with the given components, then hangs it under parent; callers place it
	/// afterwards.
	/// </summary>
	static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		var child = new GameObject(name, components);
		child.transform.SetParent(parent.transform);
		return child;
	}
}
