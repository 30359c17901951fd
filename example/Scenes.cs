// The scenes, built in code as the Unity editor laid them out: the Menu and the six levels.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// One row per level. Driving is added to each player car, Car and Truck go on the traffic
	/// prefabs, and Spawner and Roads are the scene's two builder scripts. RoadField names the
	/// builder's field for the road prefab, and the two removal types go on the road and terrain
	/// pieces.
	/// </summary>
	sealed record Level(string Scene, Type Driving, Type Car, Type Truck, Type Spawner, Type Roads, string RoadField, Type RoadRemoval, Type TerrainRemoval);

	/// <summary>
	/// Only BolumBir uses toplamyol as the road field, and four of the six levels share
	/// terrainSilme.
	/// </summary>
	static readonly Level[] Levels =
	{
		new Level("BolumBir", typeof(hareket), typeof(arabaScript), typeof(kamyonScript), typeof(AracOlusturma), typeof(YolOlusturma), "toplamyol", typeof(YolSilme), typeof(terrainSilme)),
		new Level("Bolumiki", typeof(hareketBolum2), typeof(arabaScriptBolum2), typeof(kamyonScriptBolum2), typeof(AracOlusturmaBolum2), typeof(YolOlusturmaBolum2), "yol", typeof(YolSilmeBolum2), typeof(terrainSilmeBolum2)),
		new Level("Bolumuc", typeof(hareketBolum3), typeof(arabaScriptBolum3), typeof(kamyonscriptBolum3), typeof(AracolusturmaBolum3), typeof(YolOlusturmaUcuncuBolum), "yol", typeof(YolSilmeBolum3), typeof(terrainSilme)),
		new Level("BolumDort", typeof(hareketscriptbolum4), typeof(arabascriptbolum4), typeof(kamyonscriptbolum4), typeof(aracolusturmabolum4), typeof(YolOlusturmaDorduncuBolum), "yol", typeof(yolsilmebolum4), typeof(terrainSilme)),
		new Level("Bolum5", typeof(hareketBolum5), typeof(arabascriptbolum5), typeof(kamyonscriptbolum5), typeof(AracOlusturmaBolum5), typeof(YolOlusturmaBesinciBolum), "yol", typeof(yolsilmeBolum5), typeof(terrainSilme)),
		new Level("Bolum6", typeof(hareketBolum6), typeof(ArabaScriptBolum6), typeof(KamyonScriptBolum6), typeof(AracOlusturmaBolum6), typeof(YolOlusturmaBolum6), "yol", typeof(YolSilmeBolum6), typeof(terrainSilme)),
	};

	// One material a car, drawn on that car in the Menu and in the levels, as one asset: made at each start.
	static Material[] paints;

	public static void Register()
	{
		// Makes 18 materials named car_01 to car_18 at each Register; car i uses paints[i - 1] in
		// the Menu and in every level.
		paints = Enumerable.Range(1, 18).Select(i => new Material($"car_{i:00}")).ToArray();
		Engine.scenes["Menu"] = Menu;
		foreach (Level level in Levels)
			Engine.scenes[level.Scene] = () => Build(level);
	}

	static void Menu()
	{
		GameObject kamera = Thing("kamera", 0, 0, 0);
		clickEvent click = kamera.AddComponent<clickEvent>();
		// The click script reaches the camera through its kamera field, and the camera sits at the
		// origin with the boards around it.
		click.kamera = kamera.AddComponent<Camera>();
		arabasirasi cars = Thing("arabasirasi", 0, 0, 0).AddComponent<arabasirasi>();
		HaritaKilitleri locks = Thing("HaritaKilitleri", 0, 0, 0).AddComponent<HaritaKilitleri>();
		click.arabasirasi = cars.gameObject;

		// Main board, in front.
		click.singlePlayer = Button("singlePlayer", 0, 2, 10);
		click.settings = Button("settings", -4, -1, 10);
		click.scores = Button("scores", 4, -1, 10);
		click.topapps = Button("topapps", -6, -4, 10);
		click.twitter = Button("twitter", -2, -4, 10);
		click.rate = Button("rate", 2, -4, 10);
		click.speedparking = Button("speedparking", 6, -4, 10);

		// Car board, to the right (+z is the screen's left there).
		click.solok = Button("solok", 10, -1.4f, 4);
		click.sagok = Button("sagok", 10, -1.4f, -4);
		click.geri = Button("geri", 10, -4.5f, 7);
		// Chained assignments make several scripts hold the same object, so a change made through
		// one is seen by all of them.
		click.ileri = cars.playButton = Button("ileri", 10, -4.5f, -7);
		click.buy = cars.buyButton1 = Button("buy", 10, -4.5f, 0);
		cars.lockObject = Shown("lockObject", 7, -1.4f, 0);
		cars.fiyat = Text("fiyat", 7, 0.5f, 0);
		// One cash TextMesh is shared by three scripts.
		click.cash = cars.cash = locks.cash = Text("cash", 10, 4.5f, 6);
		cars.accleration = Shown("accleration", 10, 3.5f, 0);
		cars.handling = Shown("handling", 10, 3, 0);
		cars.brake = Shown("brake", 10, 2.5f, 0);
		for (int i = 1; i <= 18; i++)
		{
			// Prefab takes each car out of the scene objects, so it gets no frames or triggers and
			// is reached only through the fields car1 to car18.
			GameObject car = Engine.Prefab(Shown($"car_{i:00}", 0, 0, 0));
			// Replaces the car's own material from Shown with the shared paint, so material i and
			// car i in every level use one Material object.
			car.renderer.sharedMaterial = paints[i - 1];
			Set(cars, "car" + i, car);
			Set(cars, "material" + i, car.renderer.sharedMaterial);
		}

		// Map board, behind (+x is the screen's left there); maps 2-6 have a lock and a price.
		int[] prices = { 0, 0, 10000, 20000, 30000, 50000, 60000 };
		for (int i = 1; i <= 6; i++)
		{
			// Lays the maps out in two rows of three: maps 1 to 3 sit at x = 6, 0, -6 with y = 2,
			// and maps 4 to 6 sit at the same x with y = -2. For i = 5, (5 - 1) % 3 = 1 gives x =
			// 0.
			float x = 6 - 6 * ((i - 1) % 3), y = i <= 3 ? 2 : -2;
			Set(click, "harita" + i, Button("harita" + i, x, y, -10));
			// Map 1 has no lock and no price.
			if (i == 1) continue;
			// The lock and price sit at z = -9.5, half a unit nearer the camera than the map
			// button.
			GameObject mapLock = Shown($"harita{i}lock", x, y, -9.5f);
			TextMesh price = Text($"harita{i}fiyat", x, y - 1.2f, -9.5f, prices[i].ToString());
			Set(click, $"harita{i}lock", mapLock);
			Set(locks, $"harita{i}lock", mapLock);
			// The same price text is harita{i}fiyat in the click script and bolum{i}fiyat in the
			// locks script.
			Set(click, $"harita{i}fiyat", price);
			Set(locks, $"bolum{i}fiyat", price);
		}
		click.geri2 = Button("geri2", 7, -4.5f, -10);
		click.cash1 = cars.cash1 = locks.cash1 = Text("cash1", -7, 4.5f, -10);

		// Scores board, to the left.
		cars.score1 = Text("score1", -10, 1, 0);
		click.geri4 = Button("geri4", -10, -4, -6);

		// Settings board, below (+z is the screen's top there).
		click.geri3 = Button("geri3", 0, -10, -3);
	}

	/// <summary>
	/// Builds one level: shared assets first, then the player car or cars, the road builder, the
	/// traffic spawner and the extras for particular scenes. Set fills every script field by name,
	/// so a missing field stops the build with MissingFieldException.
	/// </summary>
	static void Build(Level level)
	{
		// Surucu is an empty object at x = 100. It is given to the road builder as surucu and to
		// the spawner as arac.
		GameObject surucu = Thing("Surucu", 100, 0, 0);
		// Each label is a GUIText object whose name and tag are as given.
		Label("Score", "Player");
		Label("Countdown", "Finish");
		Label("Respawn", "Respawn");

		// The popups, skin, textures and clip are made once per build and shared by all 18 cars.
		GameObject popup = Popup("puanyazisi", "+100"), popup1000 = Popup("puanyazisi1000", "+1000");
		var skin = new GUISkin { name = "MenuSkin" };
		Texture gas = new Texture("gazPedali400"), brake = new Texture("frenPedali400"), pause = new Texture("pause");
		var crash = new AudioClip("kazasesi");
		// Car number n, from 1 to 18, gets paint n - 1, a box of CarSize, an AudioSource and the
		// level's driving script filled with the shared assets.
		GameObject Car(int number)
		{
			GameObject car = Shown($"car_{number:00}", 0, 0.5f, 0);
			car.renderer.sharedMaterial = paints[number - 1];
			car.AddComponent<BoxCollider>().size = CarSize;
			car.AddComponent<AudioSource>();
			Component driving = car.AddComponent(level.Driving);
			Set(driving, "puanyazisi", popup);
			Set(driving, "puanyazisi1000", popup1000);
			Set(driving, "gazPedali400", gas);
			Set(driving, "frenPedali400", brake);
			Set(driving, "pause", pause);
			Set(driving, "kazasesi", crash);
			Set(driving, "MenuSkin", skin);
			if (level.Scene == "Bolumuc")
			{
				// In Bolumuc the car also gets two lamps and two headlights, attached as children.
				Set(driving, "solisik", Child(car, Shown("solisik", -0.7f, 0.5f, -2)));
				Set(driving, "sagisik", Child(car, Shown("sagisik", 0.7f, 0.5f, -2)));
				Set(driving, "solfar", Child(car, Headlight("solfar", -0.7f)));
				Set(driving, "sagfar", Child(car, Headlight("sagfar", 0.7f)));
			}
			return car;
		}

		// In Bolum5 car 1 stays in the scene rather than becoming a prefab, so it runs from the
		// first frame. It keeps y = 0.5 from Car and moves to x = 100.
		if (level.Scene == "Bolum5")
		{
			// Here the car stands in the scene, held still by the countdown.
			GameObject car = Car(1);
			car.transform.position = new Vector3(100, 0.5f, 0);
			GameObject counter = Thing("countdown", 0, 0, 0);
			countdown count = counter.AddComponent<countdown>();
			count.guiCountDown = counter.AddComponent<GUIText>();
			count.Surucu = car;
		}
		else
		{
			SurucuOlusturma maker = Thing("SurucuOlusturma", 0, 0, 0).AddComponent<SurucuOlusturma>();
			// In every other level, 18 car prefabs fill the fields car1 to car18.
			for (int i = 1; i <= 18; i++)
				Set(maker, "car" + i, Engine.Prefab(Car(i)));
		}

		Component roads = Thing("YolOlusturma", 0, 0, 0).AddComponent(level.Roads);
		Set(roads, "surucu", surucu);
		// Each piece carries its own removal script and becomes a prefab.
		Set(roads, level.RoadField, Piece("yol", level.RoadRemoval));
		Set(roads, "barrierSol", Piece("barrierSol", typeof(BarrierSilme)));
		Set(roads, "barrierSag", Piece("barrierSag", typeof(BarrierSilme)));
		Set(roads, "terrain", Piece("terrain", level.TerrainRemoval));
		if (level.Scene == "Bolumuc")
		{
			Set(roads, "yollambasi", Piece("yollambasi", typeof(yollambasisilme)));
			Set(roads, "yollambasisag", Piece("yollambasisag", typeof(yollambasisilme)));
		}

		Component traffic = Thing("AracOlusturma", 0, 0, 0).AddComponent(level.Spawner);
		Set(traffic, "arac", surucu);
		Set(traffic, "araba", Vehicle("araba", level.Car, CarSize));
		Set(traffic, "araba2", Vehicle("araba2", level.Car, CarSize));
		Set(traffic, "araba3", Vehicle("araba3", level.Car, CarSize));
		Set(traffic, "kamyon", Vehicle("kamyon", level.Truck, TruckSize));
		// The otobus uses the truck script with a longer box: 10 instead of 8.
		Set(traffic, "otobus", Vehicle("otobus", level.Truck, new Vector3(2.2f, 3, 10)));

		if (level.Scene == "BolumBir")
		{
			KarsidanGelenArac oncoming = Thing("KarsidanGelenArac", 0, 0, 0).AddComponent<KarsidanGelenArac>();
			oncoming.arac = surucu;
			// In BolumBir, araba3 of the second spawner is truck-sized and uses GelenKamyon.
			oncoming.araba = Vehicle("araba", typeof(GelenAraba), CarSize);
			oncoming.araba2 = Vehicle("araba2", typeof(GelenAraba), CarSize);
			oncoming.araba3 = Vehicle("araba3", typeof(GelenKamyon), TruckSize);
			Shown("el", 100, 2, 8).AddComponent<elhareketi>();
		}
		if (level.Scene == "Bolumuc")
			Thing("pauseBolum3", 0, 0, 0).AddComponent<pauseBolum3>();
	}

	/// <summary>
	/// Sizes are width, height and length. Signal lights sit at -length / 2, which is z = -2 for a
	/// car and z = -4 for a truck.
	/// </summary>
	static readonly Vector3 CarSize = new Vector3(1.6f, 1.5f, 4), TruckSize = new Vector3(2.2f, 3, 8);

	// Traffic: the level's script, a box, and signal lights that are off until a lane change.
	static GameObject Vehicle(string name, Type script, Vector3 size)
	{
		GameObject vehicle = Shown(name, 0, 0.5f, 0);
		vehicle.AddComponent<BoxCollider>().size = size;
		Component traffic = vehicle.AddComponent(script);
		foreach (string signal in new[] { "solsinyal", "sagsinyal" })
		{
			// The left signal goes at x = -1 and the right at x = 1.
			GameObject light = Child(vehicle, Shown(signal, signal == "solsinyal" ? -1 : 1, 0.5f, -size.z / 2));
			// Both signal lights start hidden.
			light.renderer.enabled = false;
			// A signal field is set only when the script declares it, which keeps Set from
			// throwing. The light is made either way.
			if (script.GetField(signal) != null) Set(traffic, signal, light);
		}
		// The vehicle becomes a prefab together with its signal children.
		return Engine.Prefab(vehicle);
	}

	static GameObject Popup(string name, string text)
	{
		GameObject popup = Shown(name, 0, 0, 0);
		popup.AddComponent<TextMesh>().text = text;
		popup.AddComponent<puanyazisi>();
		return Engine.Prefab(popup);
	}

	static GameObject Piece(string name, Type removal)
	{
		GameObject piece = Shown(name, 0, 0, 0);
		piece.AddComponent(removal);
		return Engine.Prefab(piece);
	}

	static GameObject Headlight(string name, float x)
	{
		// Headlight uses Thing, not Shown, so it has a Light and no renderer.
		GameObject headlight = Thing(name, x, 0.5f, 2);
		headlight.AddComponent<Light>().enabled = false;
		return headlight;
	}

	static void Label(string name, string tag)
	{
		GameObject label = Thing(name, 0, 0, 0);
		label.tag = tag;
		label.AddComponent<GUIText>();
	}

	static GameObject Thing(string name, float x, float y, float z)
	{
		var thing = new GameObject(name);
		thing.transform.position = new Vector3(x, y, z);
		return thing;
	}

	// Something seen: a renderer with a material of its own.
	static GameObject Shown(string name, float x, float y, float z)
	{
		GameObject thing = Thing(name, x, y, z);
		// Each shown object gets its own Material named after it, so no two renderers share one
		// unless it is replaced later, as the cars' are.
		thing.AddComponent<Renderer>().sharedMaterial = new Material(name);
		return thing;
	}

	static GameObject Button(string name, float x, float y, float z)
	{
		GameObject button = Shown(name, x, y, z);
		// The collider keeps its default size; none is set here.
		button.AddComponent<BoxCollider>();
		return button;
	}

	static TextMesh Text(string name, float x, float y, float z, string text = "")
	{
		TextMesh mesh = Shown(name, x, y, z).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	static GameObject Child(GameObject parent, GameObject child)
	{
		// The child's position was set before it was parented.
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// Looks up a public field by name; a missing one throws MissingFieldException with the type
	/// and field names. A value of the wrong type makes SetValue throw an ArgumentException.
	/// </summary>
	static void Set(object script, string field, object value) =>
		(script.GetType().GetField(field) ?? throw new MissingFieldException(script.GetType().Name, field)).SetValue(script, value);
}
