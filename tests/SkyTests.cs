/*
 * Checks the sky example: the game clock and calendar, the four day phases with their sky, fog,
 * light, cloud and rain blends, the sun and moon paths, seasons, splash screens, the on-screen
 * panel and the camera scripts. Some tests change the scene's settings before Host.Load so that
 * start-up reads them. Others set the clock, Time or the static flags afterwards and call
 * SkyProject's step methods (Calendar, SkyPhases, Fades, MeshColors) directly to watch one step on
 * its own. SceneTest resets the static colours, rain flags, weather roll and RenderSettings before
 * each build, because these outlive a scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SkyTests : SceneTest
{
	static Color Tint(GameObject gameObject) => gameObject.GetComponent<Renderer>().material.GetColor("_TintColor");
	/// <summary>
	/// Maps a button's offset from the right screen edge and its top to a point 10 pixels inside
	/// that corner, so the pointer lands on the same button at any Screen.width.
	/// </summary>
	static Vector2 Button(float fromRight, float y) => new Vector2(Screen.width - fromRight + 10, y + 10);
	Light SunLight => scene.sunLight.GetComponent<Light>();

	/// <summary>Runs the frame in which the clock reaches this hour and minute.</summary>
	void At(int hour, int minutes)
	{
		(sky.ActualTimeGame.hour, sky.ActualTimeGame.minutes) = (hour, minutes - 1);
		// With the minute set one short, the target minute is reached by the clock step inside
		// this frame instead of being set by hand.
		Host.Frame();
	}

	[Fact]
	public void StartUpFindsTheInstanceAndSetsUpTheSkyCamera()
	{
		// With every piece assigned, loading writes nothing to the console.
		Assert.Equal("", Log(Host.Load));
		Assert.Same(sky, SkyProject.instance);
		Assert.InRange(sky.Temperature.actualTemperature, 8, 11);
		Assert.True(sky.SplashScreens.SplashTextures.springSplash.enabled);
		var skyCamera = GameObject.Find("/CameraOfSky").GetComponent<Camera>();
		// The sky camera renders first at depth −10, sees only layer 8 and clears to black. The
		// main camera leaves out layer 8 and clears only depth, so it draws over the sky.
		Assert.Equal((-10f, 1 << 8, CameraClearFlags.SolidColor, Color.black), (skyCamera.depth, skyCamera.cullingMask, skyCamera.clearFlags, skyCamera.backgroundColor));
		Assert.Equal((~(1 << 8), CameraClearFlags.Depth), (scene.mainCamera.cullingMask, scene.mainCamera.clearFlags));
	}

	[Fact]
	public void HelpersLogsEachMissingSetup()
	{
		sky.LightSettings.Moon = sky.LightSettings.Sun = null;
		sky.GeneralSettings.Helpers.sunrise = sky.GeneralSettings.Helpers.sunset = null;
		sky.CloudSettings.clouds = null;
		RenderSettings.fog = false;
		var log = Log(Host.Load);
		// Each missing piece adds its own message; only their presence is checked, not their
		// order.
		foreach (var missing in new[] { "[Moon]", "[Sun]", "[sunrise helper]", "[sunset helper]", "didn't check fog", "[Clouds]" })
			Assert.Contains(missing, log);
	}

	[Theory]
	[InlineData(phaseOfTheDay.Sunrise, seasonsTime.Spring, modeOfTheFog.Exponential, false, 7, 45, 21, 3, 9, FogMode.Linear)]
	[InlineData(phaseOfTheDay.Day, seasonsTime.Summer, modeOfTheFog.Linear, true, 8, 30, 21, 6, 20, FogMode.Linear)]
	[InlineData(phaseOfTheDay.Sunset, seasonsTime.Auttumn, modeOfTheFog.Exponential, true, 20, 45, 23, 9, 11, FogMode.Exponential)]
	[InlineData(phaseOfTheDay.Night, seasonsTime.Winter, modeOfTheFog.Exp2, true, 21, 30, 23, 12, -5, FogMode.ExponentialSquared)]
	public void TheStartingPhaseAndSeasonSetClockDateTemperatureSplashAndFog(phaseOfTheDay phase, seasonsTime season, modeOfTheFog fog, bool dinamicFog,
		int hour, int minutes, int day, int month, int temperature, FogMode fogMode)
	{
		(sky.PhaseOfTheDay, sky.SeasonsTime, sky.FogSettings.ModeOfTheFog, sky.FogSettings.dinamicFog, sky.FogSettings.endDistance) = (phase, season, fog, dinamicFog, 50);
		// The ranges are narrowed so the starting temperature is fixed; spring sunrise, for
		// example, set to 9–10 gives 9. Fog end distance 50 reaches RenderSettings only for linear
		// fog with dinamicFog on, and with dinamicFog off the mode stays at the Linear that
		// SceneTest resets.
		var t = sky.Temperature;
		(t.SpringTemperature.SunRiseTemperatureSpring.minimumSpring, t.SpringTemperature.SunRiseTemperatureSpring.maximumSpring) = (9, 10);
		(t.SpringTemperature.DayTemperatureSpring.minimumSpring, t.SummerTemperature.DayTemperatureSummer.maximumSummer) = (20, 21);
		(t.AuttumTemperature.SunSetTemperatureAuttum.minimumAuttum, t.AuttumTemperature.SunSetTemperatureAuttum.maximumAuttum) = (11, 12);
		(t.WinterTemperature.NightTemperatureWinter.minimumWinter, t.WinterTemperature.NightTemperatureWinter.maximumWinter) = (-5, -4);
		Host.Load();
		var time = sky.ActualTimeGame;
		Assert.Equal((hour, minutes, day, month, temperature), (time.hour, time.minutes, time.days, time.month, t.actualTemperature));
		var splashes = sky.SplashScreens.SplashTextures;
		// Only the starting season's splash is enabled, indexed by the season's enum value, from
		// Spring 0 to Winter 3.
		Assert.Equal(Enumerable.Range(0, 4).Select(i => i == (int)season), new[] { splashes.springSplash, splashes.summerSplash, splashes.auttumSplash, splashes.winterSplash }.Select(s => s.enabled));
		Assert.Equal((fogMode, fog == modeOfTheFog.Linear && dinamicFog ? 50f : 0f), (RenderSettings.fogMode, RenderSettings.fogEndDistance));
	}

	[Fact]
	public void CalendarCarriesEachUnitIntoTheNext()
	{
		var time = sky.ActualTimeGame;
		(time.year, time.month, time.days, time.hour, time.minutes, time.seconds) = (1, 12, 30, 23, 59, 59.9f);
		Time.deltaTime = 0.2f;
		// One 0.2 step from 59.9 seconds carries through every unit: seconds, minutes, hour, day
		// and month all wrap to 0, and the year goes from 1 to 2.
		sky.Calendar();
		Assert.Equal((2, 0, 0, 0, 0, 0f), (time.year, time.month, time.days, time.hour, time.minutes, time.seconds));
	}

	[Theory]
	[InlineData(1, 0.02f)]
	[InlineData(10, 0.4f)]
	public void ATimeSpeedOtherThanOneCountsTwice(float timeSpeed, float seconds)
	{
		sky.ActualTimeGame.timeSpeed = timeSpeed;
		Time.deltaTime = 0.02f;
		sky.Calendar();
		// At speed 1 the step adds deltaTime, 0.02; at speed 10 it adds 0.4, which is 2 × 10 ×
		// 0.02.
		Assert.Equal(seconds, sky.ActualTimeGame.seconds, 5);
	}

	[Fact]
	public void TimeSpeedIsHeldAt2000AfterTheStep()
	{
		Host.Load();
		sky.ActualTimeGame.timeSpeed = 5000;
		Host.Frame();
		Assert.Equal(2000, sky.ActualTimeGame.timeSpeed);
	}

	[Fact]
	public void EachPhaseStartsAtItsTimeAndLastsUntilTheNext()
	{
		// No rain, which the roll at each phase's start could bring for a step.
		(sky.ColorsOfTheDay.blendTimeColor, sky.Weather.weatherInGame) = (0.02f, false);
		Host.Load();
		Host.Frame();
		var colors = sky.ColorsOfTheDay;
		// Each pair is the minute before and the minute of a phase start: 8:30 day, 20:45 sunset,
		// 21:30 night and 7:45 sunrise. With a blend time of 0.02, a single frame is expected to
		// land on the current phase's top colour.
		var expected = new (int hour, int minutes, Color top)[] {
			(8, 29, colors.SunRiseColors.sunRiseColorTop), (8, 30, colors.DayColors.dayColorTop),
			(20, 44, colors.DayColors.dayColorTop), (20, 45, colors.SunSetColors.sunSetColorTop),
			(21, 29, colors.SunSetColors.sunSetColorTop), (21, 30, colors.NightColors.nightColorTop),
			(7, 44, colors.NightColors.nightColorTop), (7, 45, colors.SunRiseColors.sunRiseColorTop) };
		foreach (var (hour, minutes, top) in expected)
		{
			At(hour, minutes);
			Near(top, SkyProject.topColor);
		}
	}

	[Fact]
	public void APhaseBlendsSkyFogLightAmbientAndCloudsTowardItsOwn()
	{
		var light = sky.LightSettings;
		sky.ColorsOfTheDay.blendTimeColor = sky.FogSettings.ColorsFog.blendFog = sky.CloudSettings.blendTimeClouds = 0.02f;
		light.LightColors.blendTimeColorLight = light.Intensities.blendTimeIntensity = light.LightAmbientColors.blendTimeAmbientColor = 0.02f;
		sky.Weather.weatherInGame = false;
		Host.Load();
		// All blend times are 0.02, so the one frame at 8:30 is expected to bring each blended
		// value to its day target.
		At(8, 30);
		Near(sky.ColorsOfTheDay.DayColors.dayColorBottom, SkyProject.bottomColor);
		Near(sky.FogSettings.ColorsFog.DayFog, RenderSettings.fogColor);
		Near(light.LightColors.DayLight, SunLight.color);
		Assert.Equal(light.Intensities.dayIntensity, SunLight.intensity, 4);
		Near(light.LightAmbientColors.DayAmbientColor, RenderSettings.ambientLight);
		Near(sky.CloudSettings.CloudsColors.DayCloudsColor, Tint(scene.clouds));
	}

	[Fact]
	public void StopFlagsAndSwitchedOffSettingsLeaveTheirColoursAlone()
	{
		(sky.FogSettings.ColorsFog.SunRiseFog, sky.LightSettings.LightAmbientColors.SunRiseAmbientColor, sky.CloudSettings.CloudsColors.SunRiseCloudsColor) = (Color.red, Color.red, Color.red);
		Host.Load();
		Host.Frame();
		(sky.stopColors, sky.stopClouds, sky.FogSettings.dinamicFog, sky.LightSettings.dinamicLight, sky.LightSettings.dinamicAmbientLight) = (true, true, false, false, false);
		// Red replaces the sunrise fog, ambient and cloud targets, so any blend still running
		// would move the compared values.
		var before = (SkyProject.topColor, SkyProject.bottomColor, RenderSettings.fogColor, SunLight.color, SunLight.intensity, RenderSettings.ambientLight, Tint(scene.clouds));
		sky.SkyPhases();
		Assert.Equal(before, (SkyProject.topColor, SkyProject.bottomColor, RenderSettings.fogColor, SunLight.color, SunLight.intensity, RenderSettings.ambientLight, Tint(scene.clouds)));
	}

	[Fact]
	public void APhaseRollsRainAndTemperatureOnceWhenItBegins()
	{
		Host.Load();
		Host.Frame();
		(sky.Temperature.SpringTemperature.DayTemperatureSpring.minimumSpring, sky.Temperature.SpringTemperature.DayTemperatureSpring.maximumSpring) = (18, 19);
		(sky.ActualTimeGame.hour, sky.ActualTimeGame.minutes) = (8, 30);
		weather.rainSettings.randomNumber = sky.Weather.RainSettings.randomType = -1;
		sky.SkyPhases();
		// At the start of the day phase, the rain roll and rain type land in 0 to 99 and the
		// temperature takes 18 from the narrowed 18–19 range. The −1 sentinels then show that a
		// second call at the same time rolls nothing.
		Assert.InRange(weather.rainSettings.randomNumber, 0, 99);
		Assert.InRange(sky.Weather.RainSettings.randomType, 0, 99);
		Assert.Equal(18, sky.Temperature.actualTemperature);
		weather.rainSettings.randomNumber = sky.Temperature.actualTemperature = -1;
		sky.SkyPhases();
		Assert.Equal((-1, -1), (weather.rainSettings.randomNumber, sky.Temperature.actualTemperature));
	}

	[Theory]
	[InlineData(1500, 33000f)]
	[InlineData(700, 25000f)]
	[InlineData(400, 52000f)]
	public void DivTimeFollowsTimeSpeed(float timeSpeed, float divTime)
	{
		sky.ActualTimeGame.timeSpeed = timeSpeed;
		sky.SkyPhases();
		// divTime is private and read by reflection, so renaming the field breaks this test.
		Assert.Equal(divTime, typeof(SkyProject).GetField("divTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sky));
	}

	[Theory]
	[InlineData(80, 20, 800f, true, false)]
	[InlineData(20, 20, 2000f, false, true)]
	[InlineData(50, 20, 0f, false, false)]
	[InlineData(80, 45, 0f, false, false)]
	public void ARollWithinTheRainPercentageBringsLightOrHeavyRain(int randomType, int temperature, float emission, bool light, bool heavy)
	{
		var rain = sky.Weather.RainSettings;
		rain.blendTimeLightRain = rain.blendTimeHeavyRain = 0.02f;
		rain.SpringRain.HeavyRain.SunRiseColorsRain.topColor = Color.black;
		Host.Load();
		Host.Frame();
		Time.time = 5;
		(weather.rainSettings.randomNumber, rain.randomType, sky.Temperature.actualTemperature) = (30, randomType, temperature);
		// A roll of 30 lies within the rain percentage. Rain type 80 then gives light rain at 800
		// and type 20 gives heavy rain at 2000, while type 50 or a temperature of 45 gives none.
		sky.SkyPhases();
		Assert.Equal((emission, light, heavy), (scene.rain.emissionRate, SkyProject.rainlight, SkyProject.rainheavy));
		// Rain raises all three stop flags and switches the sun off. The heavy rain's sunrise top
		// colour is set to black so that it differs from the light rain's when topColor is
		// compared after the 0.02 blend.
		Assert.Equal((light || heavy, !(light || heavy)), (sky.stopColors && sky.stopSunColor && sky.stopAmbient, scene.sunLight.activeSelf));
		if (light || heavy)
			Near((light ? rain.SpringRain.LightRain : rain.SpringRain.HeavyRain).SunRiseColorsRain.topColor, SkyProject.topColor);
	}

	[Fact]
	public void RainWithNoSunAssignedStillRains()
	{
		sky.LightSettings.Sun = null;
		Host.Load();
		Host.Frame();
		Time.time = 5;
		(weather.rainSettings.randomNumber, sky.Weather.RainSettings.randomType, sky.Temperature.actualTemperature) = (30, 80, 20);
		sky.SkyPhases();
		Assert.Equal((800f, true), (scene.rain.emissionRate, SkyProject.rainlight));
	}

	[Theory]
	[InlineData(true, 0f, false)]
	[InlineData(false, 800f, true)]
	public void ARollAboveTheRainPercentageStopsTheRain(bool weatherInGame, float emission, bool stopped)
	{
		Host.Load();
		Host.Frame();
		Time.time = 5;
		sky.Weather.weatherInGame = weatherInGame;
		scene.rain.emissionRate = 800;
		sky.stopColors = sky.stopSunColor = sky.stopAmbient = true;
		scene.sunLight.SetActive(false);
		// A roll of 31 is above the percentage. With weatherInGame on, the rain stops, the flags
		// clear and the sun returns; with it off, nothing is undone.
		weather.rainSettings.randomNumber = 31;
		sky.SkyPhases();
		Assert.Equal((emission, stopped), (scene.rain.emissionRate, sky.stopColors || sky.stopSunColor || sky.stopAmbient));
		Assert.Equal(!stopped, scene.sunLight.activeSelf);
	}

	[Theory]
	[InlineData("clouds")]
	[InlineData("rain")]
	[InlineData("moon")]
	public void AnUnassignedPieceThatIsSwitchedOffOrUnusedStopsNoStep(string piece)
	{
		if (piece == "clouds")
			(sky.CloudSettings.cloudsInGame, sky.CloudSettings.clouds) = (false, null);
		if (piece == "rain")
			sky.Weather.RainSettings.rain = null;
		if (piece == "moon")
			(sky.LightSettings.moonInGame, sky.LightSettings.Moon) = (false, null);
		Host.Load();
		At(8, 30);
		Host.Frame();
		// The sun keeps moving over two more frames and the sky mesh's first colour matches
		// topColor, so neither step stopped on the missing piece.
		var sunX = scene.sunLight.transform.position.x;
		Frames(2);
		Assert.True(scene.sunLight.transform.position.x > sunX);
		Near(SkyProject.topColor, sky.GetComponent<MeshFilter>().sharedMesh.colors[0]);
	}

	[Fact]
	public void TheSunCrossesTheArcByDayAndTheMoonByNight()
	{
		Host.Load();
		var sun = scene.sunLight.transform;
		var sunX = new List<float>();
		for (int i = 0; i < 800; i++)
		{
			Host.Frame();
			if (i % 100 == 1)
			{
				sunX.Add(sun.position.x);
				// Samples every hundredth frame, starting from the second. The sun stays 100 from
				// (0, −0.1, 0) and above y = 0, and its x only grows, from below −90 to above 85.
				Assert.Equal(100, (sun.position - new Vector3(0, -0.1f, 0)).magnitude, 1);
				Assert.True(sun.position.y >= 0);
			}
		}
		Assert.False(scene.moon.activeSelf);
		Assert.True(sunX.First() < -90 && sunX.Last() > 85, string.Join(" ", sunX));
		Assert.Equal(sunX.OrderBy(x => x), sunX);

		At(21, 30);
		Host.Frame();
		var moonRise = scene.moon.transform.position;
		Frames(300);
		Assert.True(scene.moon.activeSelf);
		// From 21:30 the moon is active and rises at x below −90; after 300 frames it stands near
		// the top, with x within 10 and y over 90.
		Assert.True(moonRise.x < -90 && Math.Abs(scene.moon.transform.position.x) < 10 && scene.moon.transform.position.y > 90);
	}

	[Fact]
	public void TheSunDiscTintsBlendTowardEachPhase()
	{
		Host.Load();
		var expected = new (int hour, int minutes, float sunAlpha, float horizonAlpha)[] { (8, 30, 0.8f, 0), (20, 45, 0.6f, 0.5f), (21, 30, 0, 0) };
		foreach (var (hour, minutes, sunAlpha, horizonAlpha) in expected)
		{
			At(hour, minutes);
			// A deltaTime of 1 is enough for one Fades call to reach each target. The sun disc's
			// alpha is 0.8 by day, 0.6 at sunset and 0 at night, the horizon's alpha is 0.5 only
			// at sunset, and the RGB of both stays fixed.
			Time.deltaTime = 1;
			sky.Fades();
			Near(new Color(1, 0.9f, 0.6f, sunAlpha), Tint(scene.sun));
			Near(new Color(1, 0.5f, 0.2f, horizonAlpha), Tint(scene.sunHorizon));
		}
	}

	[Fact]
	public void TheSkyMeshBlendsFromTopToBottomColourByUv()
	{
		(SkyProject.topColor, SkyProject.bottomColor) = (Color.black, Color.white);
		sky.MeshColors();
		var colors = sky.GetComponent<MeshFilter>().sharedMesh.colors;
		// The scene's sky mesh has three vertices; black, mid-grey and white put the middle one
		// halfway from the top colour to the bottom colour.
		Assert.Equal(3, colors.Length);
		Near(Color.black, colors[0]);
		Near(new Color(0.5f, 0.5f, 0.5f), colors[1]);
		Near(Color.white, colors[2]);
	}

	[Fact]
	public void OnASeasonsStartDateTheSeasonSwitchesOnce()
	{
		Host.Load();
		Host.Frame();
		var data = scene.terrain.terrainData;
		Near(sky.Seasons.Spring.grassColorDrySpring, data.detailPrototypes[0].dryColor);

		(sky.ActualTimeGame.days, sky.ActualTimeGame.month) = (21, 6);
		Host.Frame();
		Near(sky.Seasons.Summer.grassColorHealthySummer, data.detailPrototypes[1].healthyColor);
		Assert.Equal(("Summer ground", "Oak"), (data.splatPrototypes[0].texture.name, data.treePrototypes[0].prefab.name));
		Assert.True(sky.SplashScreens.SplashTextures.summerSplash.enabled);

		// A fresh prototype put in while the date is still 21/6 stays default after a frame, so a
		// season's changes are applied once on its start date, not on every frame.
		data.detailPrototypes = new[] { new DetailPrototype() };
		Host.Frame();
		Near(default, data.detailPrototypes[0].healthyColor);

		(sky.ActualTimeGame.days, sky.ActualTimeGame.month) = (23, 12);
		Host.Frame();
		Assert.Equal("Snowy pine", data.treePrototypes[0].prefab.name);
		Assert.True(sky.SplashScreens.SplashTextures.winterSplash.enabled);
	}

	[Fact]
	public void TheSplashFadesInHoldsFadesOutAndIsDisabled()
	{
		Host.Load();
		var splash = sky.SplashScreens.SplashTextures.springSplash;
		int frame = 0, halfIn = 0, fading = 0;
		float last = 0;
		while (splash.enabled && frame < 1000)
		{
			Host.Frame();
			frame++;
			// halfIn is the first frame with alpha at 0.5 or more, and fading is the first frame
			// whose alpha falls. A gap of 50 or 51 frames bounds the hold plus the rest of the
			// fade-in.
			if (halfIn == 0 && splash.color.a >= 0.5f)
				halfIn = frame;
			if (fading == 0 && splash.color.a < last)
				fading = frame;
			last = splash.color.a;
		}
		Assert.False(splash.enabled);
		Assert.True(halfIn > 1, $"{halfIn}");
		Assert.InRange(fading - halfIn, 50, 51);
	}

	[Fact]
	public void TheSkyCameraFollowsTheMainCameraAndQuitClearsTheInstance()
	{
		Host.Load();
		Host.Frame();
		Assert.NotEqual(Quaternion.identity, scene.mainCamera.transform.rotation);
		Assert.Equal(scene.mainCamera.transform.rotation, GameObject.Find("/CameraOfSky").transform.rotation);
		Host.Quit();
		Assert.Null(SkyProject.instance);
	}

	[Fact]
	public void TheCalendarShowsTheClockDateAndTemperature()
	{
		Host.Load();
		Host.Frame();
		var shown = new[] { "Hour : 7", "Minutes : 46", "Seconds : 0", "Year : 1", "Month : 3", "Day : 21", $"Temperature : {sky.Temperature.actualTemperature} °C" };
		// Only texts containing " : " are compared, in drawing order. After the first frame the
		// clock reads 7:46:00 on day 21 of month 3, year 1.
		Assert.Equal(shown, GUI.shown.Where(text => text.Contains(" : ")));
	}

	[Theory]
	[InlineData(700, 20, 21, 3)]
	[InlineData(700, 60, 21, 6)]
	[InlineData(630, 20, 23, 9)]
	[InlineData(630, 60, 23, 12)]
	public void ASeasonButtonSetsItsStartDateAndTheSeasonSwitches(float fromRight, float y, int day, int month)
	{
		Host.Load();
		Host.Frame();
		sky.ActualTimeGame.month = 1;
		// Month is set to 1 first so that the button's date is a change. The frame after the press
		// switches the season, and month / 3 − 1 maps 3, 6, 9 and 12 to the spring through winter
		// splashes.
		Host.Frame(Button(fromRight, y));
		Assert.Equal((day, month), (sky.ActualTimeGame.days, sky.ActualTimeGame.month));
		Host.Frame();
		var splashes = sky.SplashScreens.SplashTextures;
		Assert.True(new[] { splashes.springSplash, splashes.summerSplash, splashes.auttumSplash, splashes.winterSplash }[month / 3 - 1].enabled);
	}

	[Fact]
	public void ThePanelTogglesTheCalendarRainAndCustomColours()
	{
		Host.Load();
		Host.Frame();
		foreach (var shown in new[] { false, true })
		{
			// The calendar starts shown, so the first press hides it and the second shows it
			// again. Each check reads the GUI of the frame after the press.
			Host.Frame(Button(500, 20));
			Host.Frame();
			Assert.Equal(shown, scene.manager.calendar.enabled);
			Assert.Contains(shown ? "Calendar[x]" : "Calendar[ ]", GUI.shown);
			Assert.Equal(shown, GUI.shown.Any(text => text.StartsWith("Hour")));
		}

		Time.time = 1;
		Host.Frame(Button(350, 20));
		Frames(2);
		Assert.True(scene.manager.rain.rainCheck);
		Assert.Contains("Rain[x]", GUI.shown);
		// Rain forced from the panel brings the emitter to at least 800 within two frames.
		Assert.True(scene.rain.emissionRate >= 800);

		var change = scene.manager.changeColors;
		Host.Frame(Button(200, 20));
		Host.Frame();
		Assert.True(change.colorCheck);
		Assert.Contains("Custom Colors?", GUI.shown);
		Host.Frame(Button(200, 100));
		// After the press at Button(200, 100), these two pointer positions pick the top and bottom
		// colours checked below.
		Host.Frame(new Vector2(Screen.width - 500 + 48, 125));
		Host.Frame(new Vector2(Screen.width - 300 + 16, 155));
		Near(new Color(0.75f, 0, 0), change.topColor);
		Near(new Color(0, 0, 0.25f), change.bottomColor);
	}

	[Theory]
	[InlineData(true, 0)]
	[InlineData(false, 100)]
	public void ForcedRainSetsTheRainFlagAndRollEveryStep(bool on, int roll)
	{
		scene.manager.rain.rainCheck = on;
		SkyProject.rainlight = !on;
		weather.rainSettings.randomNumber = 50;
		scene.manager.rain.FixedUpdate();
		// Each FixedUpdate overwrites both the flag and the roll: on gives light rain with roll 0,
		// off clears it with roll 100.
		Assert.Equal((on, roll), (SkyProject.rainlight, weather.rainSettings.randomNumber));
	}

	[Fact]
	public void CustomColoursStopThePhaseColoursAndBlendTowardTheirOwn()
	{
		Host.Load();
		var change = scene.manager.changeColors;
		(change.colorCheck, change.blendTime, change.topColor, change.bottomColor) = (true, 0.5f, Color.red, Color.blue);
		(SkyProject.topColor, SkyProject.bottomColor) = (Color.black, Color.black);
		change.FixedUpdate();
		Assert.True(sky.stopColors && sky.stopSunColor && sky.stopAmbient);
		// A blendTime of 0.5 moves half the way from black, so red gives (0.5, 0, 0) and blue
		// gives (0, 0, 0.5).
		Near(new Color(0.5f, 0, 0), SkyProject.topColor);
		Near(new Color(0, 0, 0.5f), SkyProject.bottomColor);
		Near(change.ambientColor, RenderSettings.ambientLight);

		change.colorCheck = false;
		change.FixedUpdate();
		Assert.False(sky.stopColors || sky.stopSunColor || sky.stopAmbient);
		// Switching custom colours off clears the flags but leaves the blended top colour as it
		// was.
		Near(new Color(0.5f, 0, 0), SkyProject.topColor);
	}

	/// <summary>The angle of a rotation, in degrees.</summary>
	static float Angle(Quaternion q) => 2 * MathF.Acos(Math.Min(1, Math.Abs(q.w))) * 180 / MathF.PI;

	[Fact]
	public void TheCameraTurnsTowardItsTargetByDampingOfTheWay()
	{
		var look = scene.mainCamera.GetComponent<SmoothLookAt>();
		var toward = Quaternion.LookRotation(scene.player.transform.position - look.transform.position);
		Time.deltaTime = 0.02f;
		look.LateUpdate();
		// From its starting rotation, identity, one LateUpdate with deltaTime 0.02 turns the
		// camera 0.12 of the angle toward the player; with smooth off it snaps to the target.
		Assert.Equal(Angle(toward) * 0.12f, Angle(look.transform.rotation), 2);
		look.smooth = false;
		look.LateUpdate();
		Assert.Equal(toward, look.transform.rotation);
	}

	[Fact]
	public void TheCameraFreezesItsRigidbodyAndStaysPutWithoutATarget()
	{
		var look = scene.mainCamera.GetComponent<SmoothLookAt>();
		var body = look.gameObject.AddComponent<Rigidbody>();
		look.Start();
		// Start freezes the rotation of a Rigidbody on the camera, and with no target LateUpdate
		// leaves the rotation at identity.
		Assert.True(body.freezeRotation);
		look.target = null;
		look.LateUpdate();
		Assert.Equal(Quaternion.identity, look.transform.rotation);
	}
}
