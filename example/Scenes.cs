// The scenes that Unity would load from its scene files, made in code on the stand-in engine, with
// blank placeholder textures and clips that carry only a name.
using MadLevelManager;
using UnityEngine;

/// <summary>
/// Setup registers the level names and sets Build as Host.SceneBuilder; the host then calls Build
/// with the name of every scene it loads, after it has cleared the old objects.
/// </summary>
public static class Scenes
{
	public static void Setup ()
	{
		// Cleared first so that calling Setup once per test never adds the names twice;
		// MadLevel.HasNext finds no level after "Level 60".
		MadLevel.levelNames.Clear();
		for (int i = 1; i <= 60; i++) MadLevel.levelNames.Add("Level " + i);
		Host.SceneBuilder = Build;
	}

	/// <summary>
	/// A name that matches none of these cases gives an empty scene; every "Level N" name gets the
	/// same objects.
	/// </summary>
	public static void Build (string scene)
	{
		if (scene == "MainMenu")
		{
			var plugin = new GameObject("DevicePlugin");
			plugin.AddComponent<DevicePlugin>();
			var menu = new GameObject("MainMenu").AddComponent<MainMenu>();
			menu.VolumeOn = new GameObject("VolumeOn");
			menu.VolumeOff = new GameObject("VolumeOff");
			menu.InfoTexture = new GameObject("InfoTexture");
			menu.InfoTexture.SetActive(false);
			// The one plugin object receives both the share message and the exit message.
			menu.shareReciever = menu.mReciever = plugin;
		}
		else if (scene == "LevelScene")
		{
			Label(new GameObject("LevelSelect"), "Pick a level: load Level 1 ... Level 60");
		}
		else if (scene.StartsWith("Level "))
		{
			Level();
		}
	}

	static void Level ()
	{
		var player = new GameObject("Player");
		var locations = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			locations[i] = new GameObject("PlayerLocation " + (i + 1));
			// The locations sit at x = -40, 0 and 40, all with z = 30, so each start point can be
			// told apart by its position.
			locations[i].transform.position = new Vector3(40 * i - 40, 0, 30);
		}
		var placer = player.AddComponent<PlayerLocationScript>();
		placer.Player = player;
		placer.PlayerLocation = locations;
		var gun = new GameObject("Gun");
		gun.AddComponent<Gun>();
		var audio = new GameObject("IntroAudio");
		audio.AddComponent<AudioSource>();
		var dragon = Animal("Dragon", new Vector3(0, 0, 100));
		var rhino = Animal("Rhino", new Vector3(30, 0, 120));
		var bystander = new GameObject("Bystander");
		bystander.AddComponent<CapsuleCollider>();
		// The tags let scripts find these labels with FindGameObjectWithTag.
		var timerLabel = new GameObject("TimerLabel") { tag = "TimerLabel" };
		var counterLabel = new GameObject("CounterLabel") { tag = "CounterLabel" };
		var briefing = new GameObject("Briefing");
		var ui = new GameObject("UI");
		var controller = new GameObject("LevelController");
		var fail = Label(new GameObject("LevelFail"), "Level failed");
		var complete = Label(new GameObject("LevelComplete"), "Level complete");
		var ads = new GameObject("Ads");

		// Hitting the bystander or either animal's body can show the shared fail screen.
		bystander.AddComponent<Dont_Hit_Body>().LevelFail = fail;
		Part(dragon, "Body").GetComponent<Hit_Body>().LevelFail = fail;
		Part(rhino, "Body").GetComponent<Hit_Body>().LevelFail = fail;

		Label(timerLabel, null);
		var countdown = timerLabel.AddComponent<timer>();
		countdown.LevelFail = fail;
		countdown.LevelIntro = briefing;

		Label(counterLabel, null);
		var counter = counterLabel.AddComponent<DeerCount>();
		// DeerCount shows the complete screen once AnimalLeft reaches 3.
		counter.AnimalCount = 3;
		counter.LevelComplete = complete;

		Label(briefing, null);
		var intro = briefing.AddComponent<IntroductionController>();
		intro.audioObj = audio;
		intro.audio = new[] { new AudioClip { name = "intro" }, new AudioClip { name = "intro headshot" }, new AudioClip { name = "intro rhino" } };
		intro.animals = new[] { dragon, rhino };
		intro.animalBody = Part(dragon, "Body");
		intro.otherBody = Part(rhino, "Body");
		intro.animalSkin = Part(dragon, "Skin");
		intro.otherSkin = Part(rhino, "Skin");
		intro.animalTex = new Texture[] { new Texture { name = "dragon 1" }, new Texture { name = "dragon 2" }, new Texture { name = "dragon 3" } };
		intro.otherTex = new Texture[] { new Texture { name = "rhino 1" }, new Texture { name = "rhino 2" }, new Texture { name = "rhino 3" } };

		var levelController = controller.AddComponent<LevelController>();
		levelController.mIntro = briefing;
		levelController.mBlank = new Texture2D { name = "blank" };
		levelController.mTexture = new Texture2D { name = "crosshair" };
		levelController.mGun = gun;

		// Both end screens get the same wiring, and each also gets a MainMenu, so a click command
		// reaches whichever screen is showing.
		foreach (var screen in new[] { fail, complete })
		{
			var status = screen.AddComponent<LevelStatusScript>();
			status.Gun = gun;
			status.LevelControllerObj = controller;
			status.uiObj = ui;
			status.TimerObj = timerLabel;
			status.BlankTexture = levelController.mBlank;
			status.ads = ads;
			screen.AddComponent<MainMenu>();
			// Hidden until a script shows the screen; hidden objects never wake and can't be found
			// by name.
			screen.SetActive(false);
		}
		ads.AddComponent<UnityServiceAds>();
		ads.SetActive(false);
	}

	// An animal's root with its two hit zones and its skin.
	static GameObject Animal (string name, Vector3 position)
	{
		// The root has no collider, so "shoot Dragon" with no part finds no hit zone; only Body
		// and Head can be shot.
		var root = new GameObject(name);
		root.transform.position = position;
		root.AddComponent<AnimalController>();
		root.AddComponent<Animation>();
		foreach (var part in new[] { "Body", "Head", "Skin" })
		{
			var child = new GameObject(part);
			child.transform.parent = root.transform;
			// Placed at the root's position, which is the point that a shot command reports as the
			// hit point.
			child.transform.position = position;
			if (part == "Skin")
			{
				child.AddComponent<SkinnedMeshRenderer>();
				continue;
			}
			child.AddComponent<CapsuleCollider>();
			// Each zone's RootObject is the root, where the Run, Death and animation live.
			AS_BulletHiter zone = part == "Body" ? child.AddComponent<Hit_Body>() : child.AddComponent<Hit_Head>();
			zone.RootObject = root;
		}
		return root;
	}

	/// <summary>
	/// Searches only direct children and returns the first match by name, or null when there is
	/// none.
	/// </summary>
	public static GameObject Part (GameObject root, string name)
	{
		foreach (Transform child in root.transform)
			if (child.gameObject.name == name) return child.gameObject;
		return null;
	}

	/// <summary>
	/// The text may be null; the scene's scripts fill it in later.
	/// </summary>
	static GameObject Label (GameObject obj, string text)
	{
		obj.AddComponent<UILabel>().text = text;
		return obj;
	}
}
