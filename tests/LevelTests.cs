// The six levels, played as the start builds them.
using System.IO;
using System.Linq;
using System.Reflection;
using PreviewLabs;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// Test classes share the static PlayerPrefs store and the PlayerPrefs.txt in the folder
/// Game.FreshSave made, and run one at a time, so a key set by one test can still be there in the
/// next; keys a check depends on, such as arac, are set before the Game is built.
/// </summary>
public class LevelTests
{
	/// <summary>
	/// Passed unchanged to Game.Load and later compared with Engine.sceneName by exact string
	/// equality, so each must match its scene name letter for letter.
	/// </summary>
	public static readonly TheoryData<string> Levels = new TheoryData<string> { "BolumBir", "Bolumiki", "Bolumuc", "BolumDort", "Bolum5", "Bolum6" };
	/// <summary>
	/// Matched by exact name through Game.All, so a traffic clone named any other way is neither
	/// counted nor range-checked in the drive test.
	/// </summary>
	static readonly string[] TrafficNames = { "araba(Clone)", "araba2(Clone)", "araba3(Clone)", "kamyon(Clone)", "otobus(Clone)" };

	// A level as the Menu leaves it, with its driving under way (Bolum5 holds the car for its count).
	static Game Drive(string scene)
	{
		// Set before the Game is built so the level starts with car index 0; the drive test checks
		// that this car's name starts with car_01.
		PlayerPrefs.SetInt("arac", 0);
		var game = new Game();
		game.Load(scene);
		// Runs after Load, so a Game returned by Drive is already past Bolum5's held start and its
		// car can move.
		Wait(game, scene);
		return game;
	}

	static void Wait(Game game, string scene)
	{
		// Only Bolum5 holds the car at the start, so the other scenes return at once. The pause
		// test calls this again after a restart, because the reloaded level holds the car anew.
		if (scene == "Bolum5") game.Run("frames 201");
	}

	// Driving above the speed that scores (0.4 in BolumBir, 0.6 elsewhere), with the score counted (Bolumuc counts from 4.5 s).
	static Game Scoring(string scene)
	{
		Game game = Drive(scene);
		game.Run(scene == "Bolumuc" ? "frames 230" : "frames 30");
		// Set after the wait, so it is the last write before the caller adds traffic; each value
		// is 0.05 above the threshold named above.
		Speed = scene == "BolumBir" ? 0.45f : 0.65f;
		return game;
	}

	/// <summary>
	/// One whole run: coins seeded at 100, about 300 frames on the gas, then a car placed in front
	/// forces the crash, and the payout is checked on screen, in memory, in the saved file and back
	/// on the Menu.
	/// </summary>
	[Theory]
	[MemberData(nameof(Levels))]
	public void ALevelPlaysFromCountdownToCrash(string scene)
	{
		PlayerPrefs.SetInt("arac", 0);
		// A known starting balance lets the payout be checked as a sum: a TOTAL of 250 must leave
		// the balance at 350.
		PlayerPrefs.SetInt("birikenPara", 100);
		var game = new Game();
		game.Load(scene);
		Assert.StartsWith("car_01", Car.gameObject.name);
		game.Run("frames 30");
		Assert.Equal("3", Label("Countdown"));

		bool trafficSeen = false;
		// Thirty rounds of gas plus ten frames make 300 frames, and the spawn window is checked
		// after every round rather than only at the end.
		for (int i = 0; i < 30; i++)
		{
			// The pedal test shows that a touch at 700 100 speeds the car up and one at 100 100
			// brakes it.
			game.Run("touch 700 100", "frames 10");
			GameObject[] traffic = TrafficNames.SelectMany(All).ToArray();
			// Assert.All passes on an empty array, so a level that spawned nothing is caught by
			// trafficSeen instead.
			trafficSeen |= traffic.Length > 0;
			Assert.All(traffic, t => Assert.InRange(t.transform.position.z, Car.position.z - 40, Car.position.z + 150));
		}
		Assert.True(trafficSeen);
		Assert.False(Find("Countdown").GetComponent<GUIText>().enabled);
		Assert.True(Speed > 0.14f);
		float z = Car.position.z;
		Assert.True(z > 20);
		// With precision 1, xUnit rounds both values to one decimal, so Surucu must keep level
		// with the car's z to within about 0.05.
		Assert.Equal(z, Find("Surucu").transform.position.z, 1);
		// Road pieces must reach more than 100 ahead of the car, and the next check allows none
		// more than 25 behind it.
		Assert.Contains(All("yol(Clone)"), road => road.transform.position.z > z + 100);
		Assert.All(All("yol(Clone)"), road => Assert.True(road.transform.position.z > z - 25));

		// The gas is let go a frame before the blocking car is placed 2 ahead in the car's own
		// lane, so the 20 frames that follow end in a crash.
		game.Run("release", "frames 1");
		Traffic("araba", Car.position.x, 2);
		game.Run("frames 20");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("play kazasesi", game.Printed);
		Assert.False(Car.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(new[] { "restart", "main menu" }, Drawn("button"));
		string[] labels = Drawn("label");
		Assert.Contains("MILES DRIVEN", labels);
		Assert.Contains("CLOSE OVERTAKES", labels);
		Assert.Contains("GAP PASSING", labels);
		// The payout is the first space-separated word of the label that follows TOTAL: a label
		// "250 x" gives 250.
		int total = int.Parse(labels[System.Array.IndexOf(labels, "TOTAL") + 1].Split(' ')[0]);
		Assert.True(total > 0);
		// The new balance must be in memory and already flushed, in the "int key value" line form
		// that PlayerPrefs.Flush writes.
		Assert.Equal(100 + total, PlayerPrefs.GetInt("birikenPara"));
		Assert.Contains($"int birikenPara {100 + total}", File.ReadAllLines("PlayerPrefs.txt"));

		// The click changes scene at once, but the Menu's cash text shows the balance only after
		// one frame.
		game.Run("click main menu");
		Assert.Equal("Menu", Engine.sceneName);
		game.Run("frames 1");
		Assert.Equal((100 + total).ToString(), Text("cash"));
	}

	/// <summary>
	/// Coasting is exact: 0.0003 lost per frame, so ten frames from 0.55 must end at 0.547,
	/// compared to four decimals; braking must take off more than 0.1 in the same ten frames.
	/// </summary>
	[Theory]
	[MemberData(nameof(Levels))]
	public void LettingGoCoastsDownAndTheBrakeSlowsFaster(string scene)
	{
		var game = Drive(scene);
		game.Run("frames 176"); // the pedals work from GO
		Speed = 0.5f;
		game.Run("touch 700 100", "frames 10");
		Assert.True(Speed > 0.5f);

		float before = Speed;
		game.Run("release", "frames 10");
		Assert.Equal(before - 10 * 0.0003f, Speed, 4);

		// A finger slid up off the gas pedal coasts too.
		game.Run("touch 700 100", "frames 1", "touch 700 400");
		// Read after the finger has slid, so the ten frames measured next are pure coasting.
		before = Speed;
		game.Run("frames 10");
		Assert.Equal(before - 10 * 0.0003f, Speed, 4);

		before = Speed;
		game.Run("touch 100 100", "frames 10");
		Assert.True(Speed < before - 0.1f);
	}

	/// <summary>
	/// Each row gives the scene's steering limits: tilt -1 for 25 frames must end within 0.6 above
	/// right, tilt 1 within 0.6 below left, the lean's rotation.z sign opposite to the tilt, and y
	/// held at 0.5.
	/// </summary>
	[Theory]
	[InlineData("BolumBir", 91.256f, 108.79f)]
	[InlineData("Bolumiki", 93.8f, 106.06f)]
	[InlineData("Bolumuc", 92f, 108f)]
	[InlineData("BolumDort", 92f, 108f)]
	[InlineData("Bolum5", 92f, 108f)]
	[InlineData("Bolum6", 92f, 108f)]
	public void TiltSteersWithinTheRoadAndLeansTheCarKeepingItsHeight(string scene, float left, float right)
	{
		var game = Drive(scene);
		Speed = 0.7f;
		game.Run("tilt -1", "frames 25");
		Assert.InRange(Car.position.x, right, right + 0.6f);
		Assert.True(Car.rotation.z > 0);
		Assert.Equal(0.5f, Car.position.y, 0.01f);

		// Forty frames rather than 25, because this leg starts at the right limit and has to cross
		// the whole road.
		game.Run("tilt 1", "frames 40");
		Assert.InRange(Car.position.x, left - 0.6f, left);
		Assert.True(Car.rotation.z < 0);
		Assert.Equal(0.5f, Car.position.y, 0.01f);
	}

	// Traffic in a lane, found to be one that changes lane, kept level with by the player's car.
	[Theory]
	[InlineData("BolumBir", 101.73f, 105f, 106f, 30f, 0.2f)]
	[InlineData("Bolumiki", 95.363f, 100f, 101f, 30f, 0.2f)]
	[InlineData("Bolumuc", 92.72f, 97f, 98f, 30f, 0.4f)]
	[InlineData("BolumDort", 92.72f, 97f, 98f, 30f, 0.4f)]
	[InlineData("Bolum5", 92.72f, 97f, 98f, 30f, 0.4f)]
	[InlineData("BolumDort", 92.72f, 97f, 98f, 30f, 0.4f, "kamyon")]
	[InlineData("Bolum6", 92.15812f, 96f, 97f, 30f, 0.6f)]
	[InlineData("Bolum6", 92.15812f, 96f, 97f, 30f, 0.6f, "kamyon")]
	public void SomeTrafficChangesLaneWithItsSignalLitWhenTheLaneIsClear(string scene, float lane, float from, float to, float ahead, float speed, string prefab = "araba")
	{
		// Rows give the lane x the car is placed in, the x window it must end in, how far ahead it
		// starts and the player's speed; the optional prefab swaps araba for kamyon.
		var game = Drive(scene);
		MonoBehaviour traffic = null;
		// Only some placed cars change lane, so cars are placed and thrown away until one is still
		// in the scene after its first frame and has yonDegistirme set true.
		while (traffic == null)
		{
			GameObject placed = Traffic(prefab, lane, ahead);
			game.Run("frames 1");
			traffic = (MonoBehaviour)placed.GetComponent(typeof(MonoBehaviour));
			if (!Engine.sceneObjects.Contains(placed) || !(bool)Field(traffic, "yonDegistirme"))
			{
				Object.Destroy(placed);
				traffic = null;
			}
		}
		Transform car = traffic.transform;
		// Read by reflection and may be null, so the signal checks below run only when the car has
		// one.
		var signal = (GameObject)Field(traffic, "sagsinyal");
		Speed = speed;

		bool signalled = false;
		// Steps up to 200 frames, stopping once x is strictly inside the window, and records
		// whether the signal was lit on any frame on the way.
		for (int i = 0; i < 200 && !(car.position.x > from && car.position.x < to); i++)
		{
			game.Run("frames 1");
			signalled |= signal != null && signal.renderer.enabled;
		}
		Assert.InRange(car.position.x, from, to);
		game.Run("frames 1");
		if (signal != null)
		{
			Assert.True(signalled);
			Assert.False(signal.renderer.enabled);
		}
	}

	/// <summary>
	/// Reads an instance field, public or not; GetField gives null for a name the type lacks, and
	/// the ?. then makes the result null as well.
	/// </summary>
	static object Field(MonoBehaviour script, string name) =>
		script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(script);

	/// <summary>
	/// A truck at x 102.1, five ahead, is passed close; after 20 frames the score reads 100 with
	/// one popup, which five frames later must sit higher and be more transparent.
	/// </summary>
	[Theory]
	[MemberData(nameof(Levels))]
	public void ACloseOvertakeAboveTheLevelsSpeedScoresAHundredWithARisingFadingPopup(string scene)
	{
		var game = Scoring(scene);
		Traffic("kamyon", 102.1f, 5);
		game.Run("frames 20");

		Assert.Equal("100", Label("Score"));
		GameObject popup = Assert.Single(All("puanyazisi(Clone)"));
		float y = popup.transform.position.y, alpha = popup.renderer.sharedMaterial.color.a;
		game.Run("frames 5");
		Assert.True(popup.transform.position.y > y);
		Assert.True(popup.renderer.sharedMaterial.color.a < alpha);
	}

	[Theory]
	[MemberData(nameof(Levels))]
	public void PassingThroughTheGapBetweenTwoCarsWhileTiltingScoresAThousand(string scene)
	{
		var game = Scoring(scene);
		Traffic("kamyon", 97, 1);
		Traffic("kamyon", 103, 6);
		game.Run("tilt 0.2");
		for (int i = 0; i < 10 && Label("Score") != "1000"; i++) game.Run("frames 1");

		Assert.Equal("1000", Label("Score"));
		Assert.Single(All("puanyazisi1000(Clone)"));
		Assert.Equal(1, Time.timeScale);

		// Through a gap either way round, tilting to its open side, and through it once: one +1000.
		foreach ((int side, int ahead) in new[] { (1, 12), (-1, 8) })
		{
			// A fresh run for each side. Side 1 puts trucks at x 95.2 and 104, the second 12
			// ahead; side -1 puts them at 104.8 and 96, the second 8 ahead; the tilt of 0.16 times
			// side steers toward the open side.
			game = Scoring(scene);
			Speed = 0.61f;
			Traffic("kamyon", 100 - 4.8f * side, 0);
			Traffic("kamyon", 100 + 4 * side, ahead);
			game.Run($"tilt {0.16f * side}", "frames 30");
			Assert.Single(All("puanyazisi1000(Clone)"));
			Assert.InRange(int.Parse(Label("Score")), 1000, 1099);
			Assert.Equal(1, Time.timeScale);
		}
	}

	/// <summary>
	/// With score1 seeded at 50 or 500, a 100-point overtake and then a crash must show NEW
	/// HIGHSCORE and raise score1 to 100 only in the 50 row.
	/// </summary>
	[Theory]
	[InlineData(50, true)]
	[InlineData(500, false)]
	public void ACrashShowsANewHighScoreOnlyWhenItIsBeaten(int best, bool beaten)
	{
		PlayerPrefs.SetInt("score1", best);
		var game = Scoring("Bolumuc");
		Traffic("kamyon", 102.1f, 5);
		game.Run("frames 20");
		Assert.Equal("100", Label("Score"));
		Traffic("araba", Car.position.x, 0);
		game.Run("frames 2");

		Assert.Equal(beaten, Drawn("label").Contains("NEW HIGHSCORE"));
		Assert.Equal(beaten ? 100 : best, PlayerPrefs.GetInt("score1"));
	}

	/// <summary>
	/// Pause must freeze both time and the car's z for 20 frames. Restart reloads the same scene
	/// with time at 1 and the car back behind where it stopped.
	/// </summary>
	[Theory]
	[MemberData(nameof(Levels))]
	public void ThePauseButtonStopsTheGameUntilResumedAndOffersRestartAndMainMenu(string scene)
	{
		var game = Drive(scene);
		game.Run("click pause", "frames 1");
		Assert.Equal(0, Time.timeScale);
		// Assert.Equal on arrays also checks order, so the drawn buttons must come in exactly this
		// sequence.
		Assert.Equal(new[] { "pause", "gazPedali400", "frenPedali400", "Resume Game", "Restart Game", "Main Menu" }, Drawn("button"));
		float z = Car.position.z;
		game.Run("frames 20");
		Assert.Equal(z, Car.position.z);
		game.Run("click Resume Game", "frames 5");
		Assert.True(Car.position.z > z);

		game.Run("click pause", "frames 1", "click Restart Game", "frames 1");
		Assert.Equal(scene, Engine.sceneName);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Car.position.z < z);

		Wait(game, scene);
		game.Run("click pause", "frames 1", "click Main Menu");
		Assert.Equal("Menu", Engine.sceneName);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[MemberData(nameof(Levels))]
	public void TheBackKeyAsksToRateTheGame(string scene)
	{
		var game = Drive(scene);
		game.Run("key Escape");

		Assert.Equal(0, Time.timeScale);
		Assert.Contains("PLEASE RATE GAME", Drawn("label"));
		Assert.Equal(new[] { "QUIT", "RATE" }, Drawn("button"));
		Assert.Contains("open market://details?id=com.example.trafficracer", game.Run("click RATE"));
	}

	[Fact]
	public void BolumucLightsTheBrakeLightsOnBrakingAndFlashesTheHeadlightsAtSomethingAheadAtTopSpeed()
	{
		// After GO, braking must light both brake lights and gas must put both out; later, at 0.8
		// with a truck 22 ahead, ten frames must show the headlights both on in one frame and not
		// both on in another.
		var game = Drive("Bolumuc");
		game.Run("frames 176"); // the pedals work from GO
		game.Run("touch 100 100", "frames 1");
		Assert.True(Shown("solisik") && Shown("sagisik"));
		game.Run("touch 700 100", "frames 1");
		Assert.False(Shown("solisik") || Shown("sagisik"));

		game.Run("release", "frames 250");
		Speed = 0.8f;
		Traffic("kamyon", Car.position.x, 22);
		bool lit = false, dark = false;
		for (int i = 0; i < 10; i++)
		{
			game.Run("frames 1");
			bool on = Find("sagfar").light.enabled && Find("solfar").light.enabled;
			lit |= on;
			dark |= !on;
		}
		Assert.True(lit && dark);
	}

	[Fact]
	public void BolumucsPauseObjectOffersResumeRestartAndQuit()
	{
		var game = Drive("Bolumuc");
		// Take(3) compares only the first three drawn buttons, so others may follow them.
		game.Run("send pauseBolum3 OnMouseDown", "frames 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new[] { "Resume Game", "Restart Game", "Quit Game" }, Drawn("button").Take(3));
		game.Run("click Resume Game");
		Assert.Equal(1, Time.timeScale);

		// Twenty frames carry the car past its start, so the drop in z after the restart can be
		// seen.
		game.Run("frames 20");
		float z = Car.position.z;
		game.Run("send pauseBolum3 OnMouseDown", "frames 1", "click Restart Game", "frames 1");
		Assert.Equal("Bolumuc", Engine.sceneName);
		Assert.True(Car.position.z < z);

		game.Run("send pauseBolum3 OnMouseDown", "frames 1", "click Quit Game");
		Assert.Equal("Menu", Engine.sceneName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Bolum5HoldsTheCarStillUntilItsCountIsDone()
	{
		// Right after load the count shows 4; after 120 frames of gas it shows 2 with z still
		// exactly 0, and after 90 more it is hidden and the car has moved.
		PlayerPrefs.SetInt("arac", 0);
		var game = new Game();
		game.Load("Bolum5");
		Assert.Equal("4", Label("countdown"));
		game.Run("touch 700 100", "frames 120");
		Assert.Equal("2", Label("countdown"));
		Assert.Equal(0, Car.position.z);

		game.Run("frames 90");
		Assert.False(Find("countdown").GetComponent<GUIText>().enabled);
		Assert.True(Car.position.z > 0);
	}

	[Fact]
	public void BolumBirHasOncomingTrafficAndASwingingBlinkingHandHint()
	{
		var game = Drive("BolumBir");
		float handX = Find("el").transform.position.x;
		bool boxShown = false, boxHidden = false;
		for (int i = 0; i < 50; i++)
		{
			game.Run("frames 1");
			boxShown |= Drawn("box").Length > 0;
			boxHidden |= Drawn("box").Length == 0;
		}
		Assert.True(boxShown && boxHidden);
		Assert.NotEqual(handX, Find("el").transform.position.x);

		GameObject[] oncoming = { };
		// Steps up to 200 frames until any object carries GelenAraba or GelenKamyon; all of them
		// must sit at x below 99, and the first must move toward lower z.
		for (int i = 0; i < 200 && oncoming.Length == 0; i++)
		{
			game.Run("frames 1");
			oncoming = Engine.sceneObjects.Where(o => o.GetComponent<GelenAraba>() != null || o.GetComponent<GelenKamyon>() != null).ToArray();
		}
		Assert.NotEmpty(oncoming);
		Assert.All(oncoming, o => Assert.True(o.transform.position.x < 99));
		float z = oncoming[0].transform.position.z;
		game.Run("frames 5");
		Assert.True(oncoming[0].transform.position.z < z);
	}
}
