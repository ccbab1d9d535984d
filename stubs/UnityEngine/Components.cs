// A stand-in for the Unity engine: components that only hold state, since there is no renderer,
// sound device or physics; and the application, GUI and log as the host reads them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class AudioListener : Behaviour { }

	public class Collider : Component { }

	/// <summary>A fixed orthographic view: pixelsPerUnit pixels a world unit, centred on the camera.</summary>
	public class Camera : Behaviour
	{
		private const float pixelsPerUnit = 10;

		public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(
			(p.x - transform.position.x) * pixelsPerUnit + Screen.width / 2f,
			(p.y - transform.position.y) * pixelsPerUnit + Screen.height / 2f,
			p.z - transform.position.z);

		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(
			(p.x - Screen.width / 2f) / pixelsPerUnit + transform.position.x,
			(p.y - Screen.height / 2f) / pixelsPerUnit + transform.position.y,
			p.z + transform.position.z);
	}

	public class Terrain : Component
	{
		public TerrainData terrainData;
	}

	/// <summary>A square grid of heights, each a fraction of size.y.</summary>
	public class TerrainData
	{
		public Vector3 size;
		private float[,] heights = new float[0, 0];

		public int heightmapResolution
		{
			get => heights.GetLength(0);
			set => heights = new float[value, value];
		}

		public float[,] GetHeights(int xBase, int yBase, int width, int height)
		{
			float[,] result = new float[height, width];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
					result[y, x] = heights[yBase + y, xBase + x];
			return result;
		}

		public void SetHeights(int xBase, int yBase, float[,] values)
		{
			for (int y = 0; y < values.GetLength(0); y++)
				for (int x = 0; x < values.GetLength(1); x++)
					heights[yBase + y, xBase + x] = values[y, x];
		}
	}

	/// <summary>Records the level asked for; the host loads it.</summary>
	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;
		public static bool isLoadingLevel;

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			loadedLevelName = null;
			isLoadingLevel = true;
		}

		public static void LoadLevel(string name)
		{
			loadedLevel = -1;
			loadedLevelName = name;
			isLoadingLevel = true;
		}
	}

	/// <summary>Keeps what the last frame drew; a click put at a screen point presses the button under it once.</summary>
	public static class GUI
	{
		public static readonly List<(Rect position, string text, bool isButton)> controls = new List<(Rect, string, bool)>();
		public static Vector2? click;

		public static void Label(Rect position, string text) => controls.Add((position, text, false));

		public static bool Button(Rect position, string text)
		{
			controls.Add((position, text, true));
			if (click is Vector2 point && position.Contains(point))
			{
				click = null;
				return true;
			}
			return false;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
