// Drives the game as the start does: the scenes it builds and its typed commands.
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Engine and Time hold static state that every test shares, so tests must not run in parallel.
/// </summary>
sealed class Game
{
	// The tests play on a save of their own, in a new folder.
	[ModuleInitializer]
	internal static void FreshSave() => Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory("traffic-racer-").FullName);

	readonly StringWriter output = new StringWriter();

	// A start: the Menu, its first frame done.
	public Game()
	{
		// Set before Commands.Start so that whatever it writes lands in output.
		Engine.Out = output;
		Time.timeScale = 1;
		Engine.Touch(null);
		Engine.Tilt(0);
		Engine.Seed(1);
		Commands.Start();
	}

	// What the commands printed.
	public string Run(params string[] commands)
	{
		// Returns only the text these commands wrote, cut from the length the output had before
		// them.
		int from = output.ToString().Length;
		foreach (string command in commands) Commands.Run(command);
		return output.ToString().Substring(from);
	}

	public string Printed => output.ToString();

	// A level as the Menu's map would load it, its first frame done.
	public void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame();
		Engine.Frame();
	}

	public static GameObject Find(string name) => GameObject.Find(name);
	public static string Text(string name) => Find(name).GetComponent<TextMesh>().text;
	public static string Label(string name) => Find(name).GetComponent<GUIText>().text;
	public static bool Shown(string name) => Find(name).renderer.enabled;
	public static string[] Drawn(string kind) => Engine.drawn.Where(d => d.kind == kind).Select(d => d.text).ToArray();
	public static GameObject[] All(string name) => Engine.sceneObjects.Where(o => o.name == name).ToArray();

	/// <summary>
	/// Looks only at the first MonoBehaviour on each object. First throws when no type name has the
	/// prefix.
	/// </summary>
	static MonoBehaviour Script(string typePrefix) => Engine.sceneObjects.Select(o => o.GetComponent(typeof(MonoBehaviour)) as MonoBehaviour)
		.First(s => s != null && s.GetType().Name.StartsWith(typePrefix));

	// The level's driving script, on the player's car.
	public static MonoBehaviour Driver => Script("hareket");
	public static Transform Car => Driver.transform;

	public static float Speed
	{
		// GetField(string) finds public fields only, so the driving script needs a public hiz, and
		// the unboxing cast needs it to be exactly a float.
		get => (float)Driver.GetType().GetField("hiz").GetValue(Driver);
		set => Driver.GetType().GetField("hiz").SetValue(Driver, value);
	}

	// A traffic car from the level's own spawner, put down where the test needs it.
	public static GameObject Traffic(string prefab, float x, float aheadOfCar, string spawner = "AracOlusturma")
	{
		// The prefab field named by prefab must be public on the spawner. The copy keeps the
		// prefab's height.
		MonoBehaviour maker = (MonoBehaviour)Find(spawner).GetComponent(typeof(MonoBehaviour));
		var original = (GameObject)maker.GetType().GetField(prefab).GetValue(maker);
		return (GameObject)Object.Instantiate(original, new Vector3(x, original.transform.position.y, Car.position.z + aheadOfCar), Quaternion.identity);
	}
}
