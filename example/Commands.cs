// The typed commands of the start, turned into Unity's touches, tilt, keys, clicks and messages.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Commands
{
	public static void Start()
	{
		// Invariant culture makes float.Parse and int.Parse in the commands, and the two-decimal
		// numbers in show, use a dot on every machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Scenes must be registered before Load, which looks the name up in Engine.scenes and only
		// prints a message for an unknown scene.
		Scenes.Register();
		Engine.Load("Menu");
		// One frame gives the Menu's scripts their Start before the first command arrives.
		Engine.Frame();
	}

	public static void Run(string line)
	{
		// The first word picks the command and the later words are its arguments; any exception
		// thrown below is caught and written as one error line, so the input loop in Main goes on.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// Rejoining with single spaces keeps names that contain spaces for tap and click, but a
		// run of spaces becomes one.
		string rest = string.Join(" ", words.Skip(1));
		try
		{
			switch (words[0])
			{
				case "frames":
					// Runs up to N frames and stops early once a script quits; an N of zero or
					// less runs none.
					for (int i = int.Parse(words[1]); i > 0 && !Engine.quit; i--) Engine.Frame();
					break;
				case "touch":
					// The touch stays held through later frames until release; no frame runs here.
					// For example, touch 400 240 holds the centre of the 800 by 480 screen.
					Engine.Touch(new Vector2(float.Parse(words[1]), float.Parse(words[2])));
					break;
				case "release":
					Engine.Touch(null);
					break;
				case "tap":
					Tap(rest);
					break;
				case "tilt":
					Engine.Tilt(float.Parse(words[1]));
					break;
				case "key":
					// The key is cleared at the end of every Frame, so running one frame right
					// away makes GetKeyDown true for exactly that frame.
					Engine.Key(Enum.Parse<KeyCode>(words[1]));
					Engine.Frame();
					break;
				case "click":
					Click(rest);
					break;
				case "send":
					GameObject target = GameObject.Find(words[1]);
					if (target == null) Engine.Out.WriteLine($"no {words[1]} in the scene");
					else target.SendMessage(words[2], words.Length > 3 ? int.Parse(words[3]) : null);
					break;
				case "seed":
					Engine.Seed(int.Parse(words[1]));
					break;
				case "show":
					Show();
					break;
				case "quit":
					// Going through Application.Quit lets scripts get OnApplicationQuit and sets
					// Engine.quit, which ends the loop in Main.
					Application.Quit();
					break;
				default:
					Engine.Out.WriteLine("commands: frames N, touch X Y, release, tap NAME, tilt A, key Escape, click TEXT, send OBJECT METHOD [INT], seed N, show, quit");
					break;
			}
		}
		catch (Exception e)
		{
			Engine.Out.WriteLine($"error: {e.GetType().Name}: {e.Message}");
		}
	}

	// A one-frame touch where the named object is seen through the scene's camera, then a frame without it.
	static void Tap(string name)
	{
		GameObject thing = GameObject.Find(name);
		// The first scene object with a Camera is used. A missing object or camera leaves the
		// default point with z = 0, which gives the same not-in-view message.
		Camera camera = Engine.sceneObjects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
		Vector3 point = thing == null || camera == null ? default : camera.WorldToScreenPoint(thing.transform.position);
		// A z of zero or less means the point is at or behind the camera.
		if (point.z <= 0 || point.x < 0 || point.x > Screen.width || point.y < 0 || point.y > Screen.height)
		{
			Engine.Out.WriteLine($"{name} is not in view");
			return;
		}
		Engine.Touch(new Vector2(point.x, point.y));
		Engine.Frame();
		// Releasing and then running a second frame lets scripts see the touch go away.
		Engine.Touch(null);
		Engine.Frame();
	}

	static void Click(string text)
	{
		// drawn holds what OnGUI drew in the last frame, so the button must already have been
		// drawn. When nothing matches, FirstOrDefault returns the default tuple, whose kind is
		// null.
		var button = Engine.drawn.FirstOrDefault(d => d.kind == "button" && d.text == text);
		if (button.kind == null)
		{
			Engine.Out.WriteLine($"no button {text}");
			return;
		}
		// Aims at the button's centre: Rect(10, 20, 100, 40) gives (60, 40). The next frame's
		// OnGUI consumes the click.
		Engine.Click(new Vector2(button.position.x + button.position.width / 2, button.position.y + button.position.height / 2));
		Engine.Frame();
	}

	static void Show()
	{
		// Prints the scene name, then the last frame's GUI calls, then every scene object with its
		// parts.
		Engine.Out.WriteLine("scene " + Engine.sceneName);
		foreach (var d in Engine.drawn)
			Engine.Out.WriteLine($"gui {d.kind} \"{d.text}\"");
		foreach (GameObject o in Engine.sceneObjects)
			Engine.Out.WriteLine(Describe(o));
	}

	static string Describe(GameObject o)
	{
		// Indents two spaces for each parent. For example, a headlight parented to a car prints
		// with two spaces.
		string line = new string(' ', Depth(o.transform) * 2) + o.name + " " + o.transform.position;
		if (o.GetComponent<TextMesh>() is TextMesh mesh) line += $" text \"{mesh.text}\"";
		if (o.GetComponent<GUIText>() is GUIText text) line += $" text \"{text.text}\" {OnOff(text.enabled)}";
		if (o.renderer is Renderer renderer)
			line += " renderer " + OnOff(renderer.enabled) + (renderer.sharedMaterial == null ? "" : " colour " + renderer.sharedMaterial.color);
		if (o.light is Light light) line += " light " + OnOff(light.enabled);
		Quaternion r = o.transform.rotation;
		// A camera prints where it faces. Any other object prints its rotation only when w is
		// below 0.99999; since w is the cosine of half the angle, turns under about half a degree
		// are left out.
		if (o.GetComponent<Camera>() != null) line += " facing " + r * Vector3.forward;
		else if (r.w < 0.99999f) line += $" rotation ({r.x:0.00}, {r.y:0.00}, {r.z:0.00}, {r.w:0.00})";
		// Marks a source whose isPlaying is false as stopped.
		if (o.GetComponent<AudioSource>() is AudioSource audio) line += $" pitch {audio.pitch:0.00}" + (audio.isPlaying ? "" : " stopped");
		return line;
	}

	/// <summary>
	/// Counts parents recursively; a root object is 0.
	/// </summary>
	static int Depth(Transform t) => t.parent == null ? 0 : 1 + Depth(t.parent);
	static string OnOff(bool on) => on ? "on" : "off";
}
