// Stand-in of the Unity engine: the host-set values (time, screen, keys, the IMGUI click point),
// the data holders that the scripts read and write, and the assets they load. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Set by the host each frame.</summary>
	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	/// <summary>Set by the host.</summary>
	public static class Screen
	{
		public static int width;
		public static int height;
	}

	public static class Input
	{
		/// <summary>The keys the host marks as pressed in this frame.</summary>
		public static readonly HashSet<string> keysDown = new HashSet<string>();

		public static bool GetKeyDown(string name) => keysDown.Contains(name);
	}

	/// <summary>
	/// Immediate-mode controls: each records its text for the frame, so the host can print what is
	/// on screen, and answers the point where the host clicks during this OnGUI pass.
	/// </summary>
	public static class GUI
	{
		public static Vector2? clickPoint;
		public static readonly List<string> shown = new List<string>();

		public static void Box(Rect position, string text) => shown.Add(text);
		public static void Label(Rect position, string text) => shown.Add(text);

		public static bool Button(Rect position, string text)
		{
			shown.Add(text);
			return clickPoint is Vector2 point && position.Contains(point);
		}

		/// <summary>Takes the value at the click's x when the click lies in the slider.</summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) =>
			clickPoint is Vector2 point && position.Contains(point)
				? leftValue + (point.x - position.x) / position.width * (rightValue - leftValue)
				: value;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine(message);
	}

	public enum FogMode { Linear = 1, Exponential, ExponentialSquared }
	public enum CameraClearFlags { Skybox = 1, SolidColor, Depth, Nothing }
	public enum CursorMode { Auto, ForceSoftware }

	public static class RenderSettings
	{
		public static bool fog;
		public static FogMode fogMode = FogMode.ExponentialSquared;
		public static float fogStartDistance, fogEndDistance = 300, fogDensity = 0.01f;
		public static Color fogColor, ambientLight;
	}

	public class Camera : Behaviour
	{
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public int cullingMask = -1;
		public float depth;
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
		public Color backgroundColor;
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }

		public Color GetColor(string name) => colors.TryGetValue(name, out var value) ? value : default;
		public void SetColor(string name, Color value) => colors[name] = value;
	}

	public class Renderer : Component
	{
		Material own;

		/// <summary>Each renderer its own material.</summary>
		public Material material => own ??= new Material();
	}

	public class Mesh : Object
	{
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	public class ParticleSystem : Component
	{
		public float emissionRate;
	}

	public class GUITexture : Behaviour
	{
		public Color color;
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class Texture2D : Object { }

	public class Sprite : Object
	{
		public Texture2D texture;
	}

	public static class Cursor
	{
		/// <summary>The texture last set, for the host to show; null is the system cursor.</summary>
		public static Texture2D current;

		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => current = texture;
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>
		/// A sprite when path + ".png" is in the Resources folder beside the program, else null.
		/// The same path gives the same asset.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			if (!loaded.TryGetValue(path, out var asset) && File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")))
				loaded[path] = asset = new Sprite { name = Path.GetFileName(path), texture = new Texture2D { name = Path.GetFileName(path) } };
			return asset as T;
		}
	}

	public class Terrain : Component
	{
		public TerrainData terrainData = new TerrainData();

		public static Terrain activeTerrain => (Terrain)FindObjectOfType(typeof(Terrain));
	}

	/// <summary>The prototypes are handed out as copies and taken back on assignment.</summary>
	public class TerrainData
	{
		DetailPrototype[] details = new DetailPrototype[0];
		SplatPrototype[] splats = new SplatPrototype[0];
		TreePrototype[] trees = new TreePrototype[0];

		public DetailPrototype[] detailPrototypes { get => Copy(details); set => details = Copy(value); }
		public SplatPrototype[] splatPrototypes { get => Copy(splats); set => splats = Copy(value); }
		public TreePrototype[] treePrototypes { get => Copy(trees); set => trees = Copy(value); }

		static T[] Copy<T>(T[] prototypes) where T : Prototype => prototypes.Select(p => (T)p.Copy()).ToArray();
	}

	public abstract class Prototype
	{
		internal Prototype Copy() => (Prototype)MemberwiseClone();
	}

	public class DetailPrototype : Prototype
	{
		public Color healthyColor, dryColor;
	}

	public class SplatPrototype : Prototype
	{
		public Texture2D texture;
	}

	public class TreePrototype : Prototype
	{
		public GameObject prefab;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
