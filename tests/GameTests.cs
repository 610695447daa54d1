/*
 * Plays the game through Program's commands and checks the printed screens, the console output and
 * PlayerPrefs. xUnit makes a new instance for each test, whose constructor sends the console to
 * its own StringWriter and starts a new run, so every test begins on PlayScreen with nothing
 * saved. Open and Race skip ahead by saving a level and a bus before loading a scene, and most
 * assertions match exact runs of lines, so they depend on the order in which Scenes creates
 * objects.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// One lap from the start at z 100: the four waypoints in order, ending at the origin.
	/// </summary>
	static readonly string[] Lap = { "move 0 200", "move 200 200", "move 200 0", "move 0 0" };
	readonly StringWriter output = new StringWriter ();

	public GameTests () {
		Console.SetOut (output);
		Program.Begin ();
	}

	static string Play (params string[] commands) {
		foreach (string command in commands)
			Program.Do (command);
		return Program.Screen ();
	}

	// Opens a scene as the game would, with what earlier play saved.
	static string Open (string scene, int levelNumber, int other = 0, string otherKey = "BusNumber") {
		PlayerPrefs.SetInt ("LevelNumber", levelNumber);
		PlayerPrefs.SetInt (otherKey, other);
		Application.LoadLevel (scene);
		// Two frames: the load happens at the end of the first, and the second gives the new scene
		// its first Update.
		return Play ("wait 0.2");
	}

	// From the menu with every level up to this one reached: the showroom's bus, then the level.
	static string Race (int level) {
		Open ("PlayScreen", level);
		// play, select (bus0) and the level button load the track, and 8.5 s, 85 frames, outlast
		// the intro and the countdown.
		return Play ("click play", "click select", "click level" + level, "wait 8.5");
	}

	[Fact]
	public void MenuOpensOnTheStartCanvasWithMusic () {
		Assert.Equal ("== PlayScreen ==\nplay\nsound\nsoundon\nrate\nmore\nprado\nmusic playing", Program.Screen ());
	}

	[Fact]
	public void SoundButtonStopsTheMusicAndTheClicks () {
		Assert.Contains ("soundoff\nrate", Play ("click sound"));
		Assert.Contains ("music stopped", Program.Screen ());
		output.GetStringBuilder ().Clear ();
		Play ("click play", "click back");
		// ♪ is what AudioSource.Play prints, so its absence means no click sounded while sound was
		// off.
		Assert.DoesNotContain ("♪", output.ToString ());
		Assert.Contains ("soundon\nrate", Play ("click sound"));
		Assert.Contains ("music playing", Play ("click play"));
		Assert.Contains ("♪ click", output.ToString ());
	}

	[Fact]
	public void EscapeAsksBeforeQuitting () {
		Assert.Equal ("== PlayScreen ==\nyes\nno\nmusic playing", Play ("key escape"));
		Assert.Contains ("play\nsound", Play ("click no"));
		Play ("key escape", "click yes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void BackButtonShowsTheLoadedAdElseQuits () {
		Play ("key escape");
		Assert.Contains ("ad shown: StartApp", output.ToString ());
		Assert.False (Engine.quit);
		// The StartApp stub shows an ad only once per loadAd, so the second press finds none and
		// the game quits instead.
		Play ("click no", "key escape");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void ShowroomSelectsOnlyUnlockedBuses () {
		// With nothing saved, left shows bus1 without select, so the click on select is refused
		// and Do prints the miss.
		Assert.Equal ("== PlayScreen ==\nbus1 turned 1°\nleft\nright\nback\nmusic playing", Play ("click play", "click left"));
		Play ("click select");
		Assert.Contains ("no select to click", output.ToString ());
		Assert.Contains ("bus0 turned 3°\nleft\nright\nselect\nback", Play ("click right"));
		Assert.Contains ("level1\nlevel2 (locked)", Play ("click select"));
		Assert.Equal (0, PlayerPrefs.GetInt ("BusNumber"));
		Assert.Contains ("play\nsound", Play ("click back", "click back"));

		// With level 4 reached, bus1 is open and selecting it saves 1 as BusNumber.
		Open ("PlayScreen", 4);
		Play ("click play", "click left", "click select");
		Assert.Equal (1, PlayerPrefs.GetInt ("BusNumber"));
	}

	[Fact]
	public void LevelSelectOpensReachedLevelsAndLoadsTheTrack () {
		Assert.Contains ("level3 (locked)", Play ("click play", "click select", "click level2"));
		Assert.Contains ("no level2 to click", output.ToString ());
		Assert.StartsWith ("== Game1 ==", Play ("click level1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelNumber"));

		Open ("PlayScreen", 3);
		Assert.Contains ("level3\nlevel4 (locked)", Play ("click play", "click select"));
		Assert.StartsWith ("== Game3 ==", Play ("click level3"));
	}

	[Fact]
	public void RaceSetsUpBusModeAndSky () {
		// Level 13 with bus 2 gives CarRed, index 2 of the four buses, a Black sky, both lights
		// off and no knockout; level 2 with bus 3 gives CarGreen, a White sky, lights on and the
		// checkpoints' CheckKnock.
		string night = Open ("Game1", 13, 2);
		Assert.Contains ("pos \"1\"\nlapNumb \"0\"\n", night);
		Assert.DoesNotContain ("knock", night);
		Assert.Contains ("driving CarRed at 0, 100", night);
		Assert.Contains ("sky Black, lights off, off", night);
		// FindObjectOfType searches only active objects, so null means no active object holds a
		// CheckKnock.
		Assert.Null (UnityEngine.Object.FindObjectOfType (typeof (CheckKnock)));

		string day = Open ("Game2", 2, 3);
		Assert.Contains ("knock \"\"", day);
		Assert.Contains ("driving CarGreen", day);
		Assert.Contains ("sky White, lights on, on", day);
		Assert.NotNull (UnityEngine.Object.FindObjectOfType (typeof (CheckKnock)));
	}

	[Fact]
	public void CountdownFreesTheCarsAfterTheIntroOrTheOrbit () {
		// Game2 has a 3 s intro before the count, so 4.3 s in shows 3 and 3 s later GO; the bus
		// stays frozen until about a second after that, and the barrier stands a few seconds
		// longer.
		string intro = Open ("Game2", 6);
		Assert.Contains ("[3]", Play ("wait 4.3"));
		Assert.Contains ("[GO]", Play ("wait 3"));
		Assert.Contains ("driving CarBlue at 0, 100 speed 0 frozen", Play ("move 0 200"));
		Assert.DoesNotContain ("frozen", Play ("wait 1"));
		Assert.Contains ("barrier", Program.Screen ());
		Assert.DoesNotContain ("barrier", Play ("wait 3"));
		Assert.Contains ("driving CarBlue at 0, 200", Play ("move 0 200"));

		// Game5 has no intro: the count starts at once, the bus is still frozen at 4.7 s and free,
		// with the barrier gone, by 5.7 s.
		Open ("Game5", 8);
		Assert.Contains ("[2]", Play ("wait 2"));
		Assert.Contains ("barrier\ndriving CarBlue at 0, 100 speed 0 frozen", Play ("wait 2.5"));
		Assert.DoesNotContain ("frozen", Play ("wait 1"));
		Assert.DoesNotContain ("barrier", Program.Screen ());
		Assert.Contains ("driving CarBlue at 0, 200", Play ("move 0 200"));
		Assert.NotEqual (0, Engine.Objects.Find (o => o.name == "camera").transform.position.x);
	}

	static string ThreeLaps () {
		Play (Lap);
		Play (Lap);
		return Play (Lap);
	}

	[Fact]
	public void LapRaceFirstAfterThreeLapsWinsElseFails () {
		Race (5);
		// The bus's speed 40 beats the AI cars' 15 to 21, so it wins and LevelNumber goes from 5
		// to 6.
		Assert.Contains ("pos \"1\"\nlapNumb \"3\"\nWFText \"YOU WIN THIS RACE\"", ThreeLaps ());
		Assert.StartsWith ("== EndingScreen ==\nimageComplete", Play ("wait 10"));
		Assert.Equal (6, PlayerPrefs.GetInt ("LevelNumber"));

		Race (7);
		// Waiting 100 s first leaves the bus behind all three AI cars, so it finishes fourth and
		// LevelNumber stays 7.
		Play ("wait 100");
		Assert.Contains ("pos \"4\"\nlapNumb \"3\"\nWFText \"YOU FAILED\"", ThreeLaps ());
		Assert.StartsWith ("== EndingScreen ==\nimageFailed", Play ("wait 10"));
		Assert.Contains ("ad shown: Heyzap", output.ToString ());
		Assert.Equal (7, PlayerPrefs.GetInt ("LevelNumber"));
	}

	[Fact]
	public void LastLevelWonReturnsToTheMenu () {
		Race (16);
		Assert.Contains ("YOU WIN THIS RACE", ThreeLaps ());
		Assert.StartsWith ("== PlayScreen ==\nplay", Play ("wait 10"));
		Assert.Equal (16, PlayerPrefs.GetInt ("LevelNumber"));
	}

	[Fact]
	public void KnockoutPutsOutTheLastCarThroughACheckpoint () {
		Race (9);
		// After 25 s the bus is last, so reaching the first checkpoint at (200, 200) puts it out
		// in fourth place.
		Play ("wait 25", "move 0 200");
		Assert.Contains ("knock \"4\"\nWFText \"YOU ARE KNOCKOUT\"", Play ("move 200 200"));
		Assert.StartsWith ("== EndingScreen ==\nimageFailed", Play ("wait 10"));

		Race (1);
		Play (Lap);
		// After the lap the bus leads, and the AI cars go out one by one as they come last through
		// checkpoints; once all are out the bus wins, and the two moves after that leave it at the
		// origin.
		Assert.DoesNotContain ("ai1", Play ("wait 4"));
		Assert.Contains ("ai2", Program.Screen ());
		Assert.DoesNotContain ("ai2", Play ("wait 7"));
		Assert.Contains ("WFText \"YOU WIN THIS RACE\"", Play ("wait 7"));
		Assert.Contains ("driving CarBlue at 0, 0 speed 0", Play ("move 0 50", "move 0 50"));
		Assert.StartsWith ("== EndingScreen ==\nimageComplete", Play ("wait 10"));
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelNumber"));

		// Cutting to the first checkpoint ahead of ai1 only: ai1 goes out, two cars stay ahead.
		Race (1);
		Assert.DoesNotContain ("ai1", Play ("wait 10", "move 200 200", "wait 5"));
		Assert.Equal (3, PlayerPrefs.GetInt ("PlayerPos"));
	}

	[Fact]
	public void BoostSpeedsTheBusForwardForFiveSeconds () {
		Race (5);
		// The bus faces yaw 0, so forward is +z and the boosted speed of 50 shows as velocity.z,
		// compared to three decimals.
		Assert.Contains ("BoostShow\nbarrier\ndriving CarBlue at 0, 100 speed 50", Play ("click boost"));
		Assert.Equal (50, GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ().velocity.z, 3);
		Assert.DoesNotContain ("BoostShow", Play ("wait 5"));
	}

	[Fact]
	public void PauseStopsTimeUntilResumeRestartOrMenu () {
		Race (1);
		string paused = Play ("click pause");
		Assert.Contains ("barrier\n", paused);
		Assert.Contains ("resume\nrestart\nmenu\nmusic", paused);
		Assert.DoesNotContain ("boost", paused);
		Assert.Contains ("ad shown: Unity", output.ToString ());
		// With time stopped, 5 s of frames leave the barrier standing; after resume 3 s are enough
		// to remove it.
		Assert.Contains ("barrier\n", Play ("wait 5"));
		Assert.Contains ("pause\nboost\nmusic", Play ("click resume"));
		Assert.DoesNotContain ("barrier", Play ("wait 3"));

		Assert.Contains ("barrier\ndriving CarBlue at 0, 100 speed 0 frozen", Play ("click pause", "click restart"));
		Assert.Contains ("[3]", Play ("wait 4.3"));
		// Scenes builds nothing for Loading, so its screen is the header alone; leaving through
		// the menu also restores Time.timeScale.
		Assert.Equal ("== Loading ==", Play ("click pause", "click menu"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void EscapeInARaceAsksBeforeLeaving () {
		Race (1);
		Assert.Contains ("yes\nno\nparking\ntaxi\nmusic", Play ("key escape"));
		// Escape stops time as pause does; no lets the race go on, so the barrier comes down.
		Assert.Equal (0, Time.timeScale);
		Play ("click no", "wait 3");
		Assert.DoesNotContain ("barrier", Program.Screen ());
		Assert.DoesNotContain ("yes", Program.Screen ());
		Assert.StartsWith ("== PlayScreen ==\nplay", Play ("key escape", "click yes"));
	}

	[Fact]
	public void ResultScreenLeadsToTheNextLevelOrTheSameTrack () {
		// winorretry 1 gives the complete image and next, 0 the failed image and try; next at
		// level 2 opens PlayScreen's level canvas directly, with levels 1 and 2 open.
		Assert.Equal ("== EndingScreen ==\nimageComplete\nnext\nmenu\narmy\nbus", Open ("EndingScreen", 2, 1, "winorretry"));
		Assert.Contains ("== PlayScreen ==\nlevel1\nlevel2\nlevel3 (locked)", Play ("click next"));
		Assert.DoesNotContain ("play", Program.Screen ());

		Assert.Equal ("== EndingScreen ==\nimageFailed\ntry\nmenu\narmy\nbus", Open ("EndingScreen", 7, 0, "winorretry"));
		Assert.StartsWith ("== Game3 ==", Play ("click try"));

		Open ("EndingScreen", 4, 0, "winorretry");
		Assert.Equal ("== Loading ==", Play ("click menu"));
		Open ("EndingScreen", 4, 0, "winorretry");
		Assert.StartsWith ("== PlayScreen ==\nplay", Play ("key escape"));
	}

	[Fact]
	public void StoreLinksOpenTheirAddresses () {
		Play ("click rate", "click more", "click prado");
		Open ("EndingScreen", 1, 1, "winorretry");
		Play ("click army", "click bus");
		Open ("Game1", 1);
		Play ("key escape", "click parking", "click taxi");
		// The seven link buttons (rate, more, prado, army, bus, parking, taxi) together print
		// seven store addresses through Application.OpenURL; splitting on their shared prefix
		// counts them.
		Assert.Equal (7, output.ToString ().Split ("open https://play.google.com/store/apps/").Length - 1);
	}
}
