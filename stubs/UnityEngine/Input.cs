// Stand-in for Unity 4's engine (not Unity's code): input, screen, time, GUI and application calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public struct Touch
	{
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		internal static Touch? touch;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		/// <summary>
		/// There is at most one touch. It turns Stationary after its first frame and disappears on
		/// release, without the Ended phase Unity reports.
		/// </summary>
		public static int touchCount => touch == null ? 0 : 1;
		public static Touch[] touches => touch == null ? new Touch[0] : new[] { touch.Value };
		public static Touch GetTouch(int index) => touches[index];
		public static Vector3 acceleration { get; internal set; }
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 800 by 480, not the device's.
		/// </summary>
		public static int width => 800;
		public static int height => 480;
		public static ScreenOrientation orientation { get; set; }
		public static int sleepTimeout { get; set; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float time => (float)Engine.time;
	}

	public static class GUI
	{
		public static GUISkin skin { get; set; }

		static void Draw(string kind, Rect position, string text) => Engine.drawing.Add((kind, position, text ?? ""));

		public static void Box(Rect position, string text) => Draw("box", position, text);
		public static void Label(Rect position, string text) => Draw("label", position, text);
		public static bool Button(Rect position, Texture image) => Button(position, image?.name);

		public static bool Button(Rect position, string text)
		{
			Draw("button", position, text);
			if (Engine.click == null || !position.Contains(Engine.click.Value)) return false;
			Engine.click = null;
			return true;
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Engine.levelToLoad = name;
		public static void OpenURL(string url) => Engine.Out.WriteLine("open " + url);

		public static void Quit()
		{
			foreach (MonoBehaviour script in Engine.Scripts())
				Engine.Send(script, "OnApplicationQuit", null);
			Engine.quit = true;
		}
	}
}
