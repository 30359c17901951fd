// The Menu, played as the start builds and drives it.
using System.Diagnostics;
using System.IO;
using System.Linq;
using PreviewLabs;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// Each new Game starts the Menu from what PlayerPrefs holds at that moment, so keys are set before
/// it is built, and values saved by earlier tests can remain in memory.
/// </summary>
public class MenuTests
{
	[Fact]
	public void MenuOpensWithSavedCoinsHighScoreOpenMapsAndTheFirstCar()
	{
		// Seeded before the Menu starts: harita6 set to 1 must hide that map's lock and price,
		// while harita5, left unset, keeps both.
		PlayerPrefs.SetInt("birikenPara", 1234);
		PlayerPrefs.SetInt("score1", 99);
		PlayerPrefs.SetInt("harita6", 1);
		new Game();

		Assert.Equal("1234", Text("cash"));
		Assert.Equal("1234", Text("cash1"));
		Assert.Equal("99", Text("score1"));
		Assert.False(Shown("harita2lock") || Shown("harita3lock") || Shown("harita6lock") || Shown("harita6fiyat"));
		Assert.True(Shown("harita5lock") && Shown("harita5fiyat"));
		Assert.NotNull(Find("car_01(Clone)"));
		Assert.False(Shown("lockObject") || Shown("buy"));
		// Bar positions for car_01, compared to three decimals; car_18 puts handling at -2.95
		// instead.
		Assert.Equal(-2.75f, Find("accleration").transform.position.z, 3);
		Assert.Equal(-2.85f, Find("handling").transform.position.z, 3);
		Assert.True(PlayerPrefs.HasKey("car_08(Clone)lock"));
		Assert.False(PlayerPrefs.HasKey("car_11(Clone)lock"));
	}

	[Fact]
	public void BrowsingWrapsAroundAndALockedCarCannotBePlayed()
	{
		var game = new Game();
		// solok from the first car wraps round to car_18, and sagok from there returns to car_01;
		// the locked car shows its 21000 price and turns off the ileri collider, so it cannot be
		// played.
		game.Run("tap singlePlayer", "frames 30", "tap solok");

		Assert.NotNull(Find("car_18(Clone)"));
		Assert.Null(Find("car_01(Clone)"));
		Assert.True(Shown("lockObject") && Shown("fiyat") && Shown("buy"));
		Assert.Equal("21000", Text("fiyat"));
		Assert.False(Find("ileri").collider.enabled);
		Assert.Equal("656", PlayerPrefs.GetString("currentArac"));
		Assert.Equal(-2.95f, Find("handling").transform.position.z, 3);

		game.Run("tap sagok");
		Assert.NotNull(Find("car_01(Clone)"));
		Assert.Null(Find("car_18(Clone)"));
		Assert.False(Shown("lockObject") || Shown("fiyat") || Shown("buy"));
		Assert.True(Find("ileri").collider.enabled);
		Assert.Equal("345", PlayerPrefs.GetString("currentArac"));
	}

	[Fact]
	public void EnoughCoinsBuyTheShownCarAndItIsSavedAtOnce()
	{
		// Eight sagok taps from car_01 reach car_09, whose price of 3000 takes 8000 down to 5000;
		// its lock must already be in the file.
		PlayerPrefs.SetInt("birikenPara", 8000);
		var game = new Game();
		game.Run("tap singlePlayer", "frames 30");
		for (int i = 0; i < 8; i++) game.Run("tap sagok");
		Assert.True(Shown("lockObject"));

		game.Run("tap buy");
		Assert.Equal("5000", Text("cash"));
		Assert.Equal("5000", Text("cash1"));
		Assert.False(Shown("lockObject") || Shown("buy"));
		Assert.True(Find("ileri").collider.enabled);
		Assert.Contains("int car_09(Clone)lock 1", File.ReadAllLines("PlayerPrefs.txt"));

		// The hidden buy button takes no second price.
		game.Run("tap buy");
		Assert.Equal("5000", Text("cash"));
	}

	[Fact]
	public void TooFewCoinsBuyNothing()
	{
		// 20000 is below car_18's 21000, so buy must print yok, take nothing and write no lock
		// key.
		PlayerPrefs.SetInt("birikenPara", 20000);
		var game = new Game();
		string printed = game.Run("tap singlePlayer", "frames 30", "tap solok", "tap buy");

		Assert.Contains("yok", printed);
		Assert.Equal("20000", Text("cash"));
		Assert.True(Shown("lockObject"));
		Assert.False(PlayerPrefs.HasKey("car_18(Clone)lock"));
	}

	[Fact]
	public void RecolouringTheShownCarIsSavedUnderItsNameAndDrivenInThatColour()
	{
		var game = new Game();
		// Colour index 2 shows as gray, is saved under the car's clone name, and is still on the
		// car after the map loads Bolumiki.
		game.Run("send arabasirasi renkdegistir 2", "frames 1");

		Assert.Equal(Color.gray, Assert.Single(All("car_01(Clone)")).renderer.sharedMaterial.color);
		Assert.Equal(2, PlayerPrefs.GetInt("car_01(Clone)"));

		game.Run("tap singlePlayer", "frames 30", "tap ileri", "frames 30", "tap harita1", "frames 30");
		Assert.Equal("Bolumiki", Engine.sceneName);
		Assert.Equal(Color.gray, Assert.Single(All("car_01(Clone)")).renderer.sharedMaterial.color);
	}

	[Fact]
	public void EachBoardButtonTurnsTheCameraToItsBoard()
	{
		var game = new Game();
		// Taps a button, waits 30 frames and requires the camera's forward vector within 0.01 of
		// the given one, checked as a squared distance under 1e-4.
		void Turn(string button, float x, float y, float z)
		{
			game.Run("tap " + button, "frames 30");
			Vector3 facing = Find("kamera").transform.rotation * Vector3.forward;
			Assert.True(new Vector3(x, y, z) - facing is var d && d.x * d.x + d.y * d.y + d.z * d.z < 1e-4, button);
		}
		Turn("singlePlayer", 1, 0, 0);
		Turn("geri", 0, 0, 1);
		Turn("scores", -1, 0, 0);
		Turn("geri4", 0, 0, 1);
		Turn("settings", 0, -1, 0);
		Turn("geri3", 0, 0, 1);
		Turn("singlePlayer", 1, 0, 0);
		// Set to 5 so the check after ileri shows that reaching the maps board puts arac back to
		// 0.
		PlayerPrefs.SetInt("arac", 5);
		Turn("ileri", 0, 0, -1);
		Assert.Equal(0, PlayerPrefs.GetInt("arac"));
		Turn("geri2", 1, 0, 0);
	}

	[Fact]
	public void AButtonTappedWhileTheCameraTurnsIsIgnored()
	{
		var game = new Game();
		// scores is tapped three frames into the turn: it must not be refused as out of view, yet
		// the camera must still end facing +x.
		string printed = game.Run("tap singlePlayer", "frames 3", "tap scores", "frames 30");

		Assert.DoesNotContain("not in view", printed);
		Vector3 facing = Find("kamera").transform.rotation * Vector3.forward;
		Assert.Equal(1, facing.x, 3);
	}

	[Fact]
	public void MapsAreBoughtWithEnoughCoinsAndAnOpenMapLoadsItsLevel()
	{
		// With 35000 coins, harita5 stays locked while harita4 opens for 30000, leaving 5000; nine
		// sagok taps then reach car_10, whose price of 4000 leaves 1000.
		PlayerPrefs.SetInt("birikenPara", 35000);
		var game = new Game();
		game.Run("tap singlePlayer", "frames 30", "tap ileri", "frames 30", "tap harita5", "tap harita4");

		Assert.Equal("Menu", Engine.sceneName);
		Assert.True(Shown("harita5lock") && Shown("harita5fiyat"));
		Assert.False(Shown("harita4lock") || Shown("harita4fiyat"));
		Assert.Equal("5000", Text("cash1"));
		Assert.Equal("5000", Text("cash"));

		// A car bought now pays from what the map left.
		game.Run("tap geri2", "frames 30");
		for (int i = 0; i < 9; i++) game.Run("tap sagok");
		game.Run("tap buy");
		Assert.Equal("1000", Text("cash"));

		game.Run("tap ileri", "frames 30", "tap harita4", "frames 30");
		Assert.Equal("BolumDort", Engine.sceneName);
		Assert.NotNull(Find("car_10(Clone)"));
	}

	[Fact]
	public void LinksOpenTheirMarketPages()
	{
		var game = new Game();
		string printed = game.Run("tap twitter", "tap rate", "tap speedparking");

		Assert.Contains("open market://details?id=com.example.labirent", printed);
		Assert.Contains("open market://details?id=com.example.highwayracer", printed);
		Assert.Contains("open market://details?id=com.example.speedparking", printed);
	}

	// Two starts of the program itself in one folder: the back key quits and saves, the next start reads it back.
	[Fact]
	public void TheBackKeyQuitsSavingWhatTheNextStartShows()
	{
		// A separate process in its own folder, seeded with 5000 coins: the first run buys car_09
		// for 3000 and must quit on Escape before show runs, since no scene appears in its output;
		// the second run must then show 2000 and car_09 unlocked.
		string folder = Directory.CreateTempSubdirectory("traffic-racer-").FullName;
		File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), "int birikenPara 5000\n");
		string Start(params string[] commands)
		{
			var start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "TrafficRacer.dll"))
			{ WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true };
			using Process program = Process.Start(start);
			// All commands go in at once and input is then closed, so Main's read loop ends at end
			// of input even if nothing quits.
			program.StandardInput.Write(string.Join("\n", commands) + "\n");
			program.StandardInput.Close();
			// Output is read to the end before waiting, so the child cannot stall on a full output
			// pipe.
			string printed = program.StandardOutput.ReadToEnd();
			program.WaitForExit();
			return printed;
		}
		string[] toCar9 = new[] { "tap singlePlayer", "frames 30" }.Concat(Enumerable.Repeat("tap sagok", 8)).ToArray();

		string first = Start(toCar9.Concat(new[] { "tap buy", "tap sagok", "key Escape", "show" }).ToArray());
		Assert.DoesNotContain("scene", first);
		Assert.Contains("string currentArac 445", File.ReadAllLines(Path.Combine(folder, "PlayerPrefs.txt")));

		string next = Start(toCar9.Append("show").ToArray());
		Assert.Contains("cash (10.00, 4.50, 6.00) text \"2000\"", next);
		Assert.Contains("lockObject (7.00, -1.40, 0.00) renderer off", next);
	}
}
