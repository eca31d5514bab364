using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the example's scene for each test, with the statics the scripts keep set back, and
/// unloads it afterwards.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected readonly DemoScene scene;
	protected SkyProject sky => scene.sky;

	protected SceneTest()
	{
		ItemDatabase.items.Clear();
		SkyProject.topColor = SkyProject.bottomColor = SkyProject.fogColor = default;
		SkyProject.rainlight = SkyProject.rainheavy = false;
		weather.rainSettings.randomNumber = 0;
		ItemSlot.swapItem = null;
		Cursor.current = null;
		RenderSettings.fogMode = FogMode.Linear;
		RenderSettings.fogStartDistance = RenderSettings.fogEndDistance = 0;
		RenderSettings.ambientLight = RenderSettings.fogColor = default;
		scene = DemoScene.Build();
	}

	public void Dispose() => Host.Quit();

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Host.Frame();
	}

	protected static void Near(Color expected, Color actual) =>
		Assert.True(Math.Abs(expected.r - actual.r) + Math.Abs(expected.g - actual.g) + Math.Abs(expected.b - actual.b) + Math.Abs(expected.a - actual.a) < 1e-4f, $"expected {expected}, got {actual}");

	/// <summary>What the scripts log while the action runs.</summary>
	protected static string Log(Action action)
	{
		var output = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try { action(); }
		finally { Console.SetOut(output); }
		return log.ToString();
	}
}
