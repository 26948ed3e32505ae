/*
 * Xunit tests that play the built scenes through the same commands the console start takes, then
 * check labels, objects, engine statics and the captured console log. The engine, PlayerPrefs, the
 * ad flags and the level list are static and shared, so the constructor resets them before each
 * test and the tests run one at a time. Every test loads a scene before anything else, and that
 * load's frame removes whatever the previous test left in the scene. The helpers look objects up
 * by name among the active ones, so a hidden or destroyed object reads as null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The stand-in engine is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test drives the scenes as the start builds them, with the start's own commands.
public class GameTests
{
	/// <summary>
	/// Gets all console output for the test, including Debug.Log lines and the device stub's
	/// messages, so the assertions can search the log.
	/// </summary>
	readonly StringWriter console = new StringWriter();

	public GameTests ()
	{
		Console.SetOut(console);
		Time.timeScale = 1;
		PlayerPrefs.DeleteAll();
		Host.quit = false;
		Advertisement.isSupported = true;
		// Clears the ad initialization, so each test's end screen starts its ad from scratch.
		Advertisement.isInitialized = false;
		Scenes.Setup();
	}

	/// <summary>
	/// Settle runs frames until two in a row are quiet, so the loaded scene has woken, started and
	/// run its Updates before any assertion reads it.
	/// </summary>
	static void Do (string command)
	{
		Program.Run(command);
		Program.Settle();
	}

	/// <summary>
	/// The first active object with that name, or null, so Obj(name) == null means the object is
	/// hidden or gone.
	/// </summary>
	static GameObject Obj (string name) { return Program.Find(name, obj => true); }
	static string Text (string name) { return Obj(name).GetComponent<UILabel>().text; }
	static GameObject Part (string root, string part) { return Scenes.Part(Obj(root), part); }
	static string Skin (string root) { return Part(root, "Skin").GetComponent<SkinnedMeshRenderer>().material.mainTexture.name; }
	static string Playing (string root) { return Obj(root).GetComponent<Animation>().playing; }
	static timer Countdown () { return Obj("TimerLabel").GetComponent<timer>(); }

	[Fact]
	public void EachKillCountsAndSpawnsACopyUntilTheLastOneWins ()
	{
		Do("load Level 1");
		// After kills 1 and 2 an object named Dragon is still active and the complete screen is
		// hidden; after the third kill neither holds.
		for (int kill = 1; kill <= 3; kill++)
		{
			Do("shoot Dragon Head");
			Assert.Equal(kill + "/3", Text("CounterLabel"));
			Assert.Equal(kill < 3, Obj("Dragon") != null);
			Assert.Equal(kill == 3, Obj("LevelComplete") != null);
		}
	}

	[Fact]
	public void ThePlayerStartsAtEachOfTheLocations ()
	{
		var seen = new HashSet<Vector3>();
		// Thirty loads make it unlikely that a random pick among the three locations never lands
		// on one of them.
		for (int i = 0; i < 30; i++)
		{
			Do("load Level 1");
			var at = Obj("Player").transform.position;
			Assert.Contains(Obj("Player").GetComponent<PlayerLocationScript>().PlayerLocation, location => location.transform.position.Equals(at));
			seen.Add(at);
		}
		Assert.Equal(3, seen.Count);
	}

	[Fact]
	public void TheMenuKeepsTheStoredVolumeAndFlipsIt ()
	{
		// Stored before the load, because the menu reads it when it starts.
		PlayerPrefs.SetString("Volume", "off");
		Do("load MainMenu");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Obj("VolumeOff") != null && Obj("VolumeOn") == null);
		Do("click VolumeControl");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("on", PlayerPrefs.GetString("Volume", null));
		Assert.True(Obj("VolumeOn") != null && Obj("VolumeOff") == null);
		Do("click VolumeControl");
		Assert.Equal("off", PlayerPrefs.GetString("Volume", null));
		Assert.True(Obj("VolumeOff") != null && Obj("VolumeOn") == null);
	}

	[Fact]
	public void TheMenuButtonsOpenShareHelpQuitAndPlay ()
	{
		Do("load MainMenu");
		// Exit sets Host.quit, but Run never checks that flag, so the clicks that follow still
		// run; only Main's loop would stop.
		foreach (var method in new[] { "Rate", "More", "Share", "HelpControl", "Exit" }) Do("click " + method);
		string log = console.ToString();
		Assert.Contains("OpenURL: https://itunes.apple.com/app/", log);
		Assert.Contains("OpenURL: https://itunes.apple.com/us/developer/", log);
		Assert.Contains("Device: shares the screenshot", log);
		Assert.Contains("Device: closes the app", log);
		Assert.True(Host.quit);
		Assert.NotNull(Obj("InfoTexture"));
		Do("click Play");
		Assert.Equal("LevelScene", Application.loadedLevelName);
	}

	[Fact]
	public void TheEndScreenButtonsRestartGoOnAndGoBack ()
	{
		Do("load Level 5");
		Do("shoot Bystander");
		Do("click Restart");
		Assert.Equal("Level 5", Application.loadedLevelName);
		Assert.Null(Obj("LevelFail"));
		Do("shoot Bystander");
		Do("click Next");
		Assert.Equal("Level 6", Application.loadedLevelName);
		// Level 60 is the last of the sixty names, so Next has no next level and goes to
		// LevelScene instead.
		Do("load Level 60");
		Do("shoot Bystander");
		Do("click Next");
		Assert.Equal("LevelScene", Application.loadedLevelName);
		Do("load Level 1");
		Do("shoot Bystander");
		Do("click Menu");
		Assert.Equal("LevelScene", Application.loadedLevelName);
	}

	[Fact]
	public void TheBriefingSetsUpTheLevelFromItsName ()
	{
		// Looked up again on each call, because every load replaces the IntroAudio object.
		var audio = new Func<AudioSource>(() => Obj("IntroAudio").GetComponent<AudioSource>());
		Do("load Level 30");
		Assert.Equal("Kill only with a headshot\n1 Head shot", Text("Briefing"));
		Assert.Equal("dragon 2", Skin("Dragon"));
		Assert.True(audio().isPlaying && audio().loop);
		Assert.Equal("intro headshot", audio().clip.name);
		Assert.Null(Obj("Rhino"));
		Assert.True(Part("Dragon", "Body").GetComponent<Hit_Body>().headshot);

		Do("load Level 8");
		Assert.Equal("A Rhino had entered into the area\nTo Kill: only with a headshot (2 Head shot)", Text("Briefing"));
		Assert.Equal("rhino 2", Skin("Rhino"));
		Assert.Equal("intro rhino", audio().clip.name);
		Assert.Null(Obj("Dragon"));
		Assert.True(Part("Rhino", "Body").GetComponent<Hit_Body>().headshot);

		// Level 61 is not in the name list but still starts with "Level ", so the level scene is
		// built, and its briefing text stays null.
		Do("load Level 61");
		Assert.Null(Text("Briefing"));
		Assert.False(audio().isPlaying);
		Assert.True(Obj("Dragon") != null && Obj("Rhino") != null);
	}

	[Fact]
	public void TheBriefingPausesTheLevelUntilTab ()
	{
		Do("load Level 1");
		var gun = Obj("Gun").GetComponent<Gun>();
		// The briefing holds time at 0 and puts up the blank crosshair until Tab closes it.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("blank", gun.CrosshairImg.name);
		Do("key Tab");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("crosshair", gun.CrosshairImg.name);
		Assert.Null(Obj("Briefing"));
		// With the briefing closed, Tab leaves any time scale alone.
		Time.timeScale = 0.5f;
		Do("key Tab");
		Assert.Equal(0.5f, Time.timeScale);
		Do("key I");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Obj("Briefing"));
		Do("key Escape");
		Assert.Equal("LevelScene", Application.loadedLevelName);
	}

	[Fact]
	public void TheCountdownRunsOnlyUnfrozenAndFailsAtZero ()
	{
		Do("load Level 1");
		// At time scale 0 every frame's deltaTime is 0.1 × 0 = 0, so fifty frames leave the
		// countdown on 3:59.
		Do("wait 5");
		Assert.Equal("3:59", Text("TimerLabel"));
		Do("key Tab");
		// 49.6 × 10 rounds to 496 frames of 0.1 s each, which brings the label down to 3:09.
		Do("wait 49.6");
		Assert.Equal("3:09", Text("TimerLabel"));
		Countdown().Seconds = 0;
		// A single frame run directly, with Seconds at 0, rolls the label over to the next minute.
		Host.Frame(0.1f);
		Assert.Equal("2:59", Text("TimerLabel"));
		Do("key I");
		Countdown().Minutes = 0;
		Countdown().Seconds = 0;
		Program.Settle();
		Assert.Equal("0:00", Text("TimerLabel"));
		Assert.Equal(0, Time.timeScale);
		Assert.Null(Obj("Briefing"));
		Assert.NotNull(Obj("LevelFail"));
	}

	[Fact]
	public void ADragonRunsThenDiesOnTheSecondBodyShotAndEachKillAddsTime ()
	{
		Do("load Level 1");
		Countdown().Seconds = 20;
		Do("shoot Dragon Body");
		Assert.Equal("run", Playing("Dragon"));
		Assert.Equal("0/3", Text("CounterLabel"));
		Do("shoot Dragon Body");
		Assert.Equal("1/3", Text("CounterLabel"));
		// A kill adds 30 seconds: 20 becomes 50, and later kills stop at 59 (50 to 59, 45 to 59).
		Assert.Equal(50, Countdown().Seconds);
		// The copy keeps the dragon's rule: two body shots.
		Do("shoot Dragon Body");
		Do("shoot Dragon Body");
		Assert.Equal("2/3", Text("CounterLabel"));
		Assert.Equal(59, Countdown().Seconds);
	}

	[Fact]
	public void ARhinoTakesTwoHeadShotsOrFourBodyShots ()
	{
		Do("load Level 3");
		Do("shoot Rhino Head");
		Assert.Equal("run", Playing("Rhino"));
		Assert.Equal("0/3", Text("CounterLabel"));
		Do("shoot Rhino Head");
		Assert.Equal("1/3", Text("CounterLabel"));
		Countdown().Seconds = 45;
		for (int shot = 1; shot <= 4; shot++)
		{
			Do("shoot Rhino Body");
			// Only the fourth body shot counts the kill.
			Assert.Equal(shot < 4 ? "1/3" : "2/3", Text("CounterLabel"));
		}
		Assert.Equal(59, Countdown().Seconds);
	}

	[Fact]
	public void AWrongHitFailsTheLevel ()
	{
		Do("load Level 2");
		Do("shoot Dragon Body");
		Assert.NotNull(Obj("LevelFail"));
		Assert.Equal("deadbody", Obj("Dragon").tag);
		Assert.Equal("run", Playing("Dragon"));
		Assert.Equal("0/3", Text("CounterLabel"));
		Do("load Level 1");
		Do("shoot Bystander");
		Assert.NotNull(Obj("LevelFail"));
	}

	[Fact]
	public void AnEndScreenStopsTheLevelAndShowsTheAd ()
	{
		Do("load Level 1");
		Do("key Tab");
		var gun = Obj("Gun").GetComponent<Gun>();
		// Set after Tab, so that the end screen is the thing that turns zooming off.
		gun.Zooming = true;
		Do("shoot Bystander");
		Assert.Equal(0, Time.timeScale);
		Assert.False(gun.Zooming);
		Assert.Equal("blank", gun.CrosshairImg.name);
		Assert.Null(Obj("LevelController"));
		Assert.Null(Obj("UI"));
		Assert.NotNull(Obj("Ads"));
		// Initialize answers in the next frame and Settle runs that frame, so by the time Show is
		// called it reports Finished.
		Assert.Contains("Video completed", console.ToString());
		Time.timeScale = 1;
		Do("wait 2");
		// With time running again, the countdown stays where it stopped after the end screen.
		Assert.Equal("3:59", Text("TimerLabel"));

		Advertisement.isSupported = false;
		Advertisement.isInitialized = false;
		Do("load Level 1");
		Do("shoot Bystander");
		// An ad that is not supported is never shown, so no failure is logged.
		Assert.DoesNotContain("Video failed", console.ToString());
	}
}
