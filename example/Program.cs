// The start: loads the main menu, then takes one command a line from standard input and prints
// the screen after each. Commands: load NAME, click METHOD, key KEY, shoot OBJECT [PART], wait SECONDS.
using System;
using System.Globalization;
using MadLevelManager;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		Scenes.Setup();
		Application.LoadLevel("MainMenu");
		Settle();
		Print();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			Run(line.Trim());
			Settle();
			Print();
		}
	}

	public static void Run (string line)
	{
		Console.WriteLine("> " + line);
		string[] words = line.Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "load":
				MadLevel.LoadLevelByName(arg);
				break;
			case "click":
				var button = Find(null, obj => obj.GetComponent<MainMenu>() != null);
				if (button == null) Console.WriteLine("No button is showing");
				else button.SendMessage(arg);
				break;
			case "key":
				Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
				break;
			case "shoot":
				string[] target = arg.Split(' ');
				var hit = Find(target[0], obj => obj.transform.parent == null);
				if (hit && target.Length > 1) hit = Scenes.Part(hit, target[1]);
				var zone = hit ? hit.GetComponent<AS_BulletHiter>() : null;
				if (zone == null) Console.WriteLine("No such target: " + arg);
				else zone.OnHit(new RaycastHit { point = hit.transform.position }, null);
				break;
			case "wait":
				for (int i = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * 10); i > 0; i--) Host.Frame(0.1f);
				break;
			default:
				Console.WriteLine("Unknown command: " + line);
				break;
		}
	}

	// Runs zero-second frames until nothing more awakes, starts or loads: two quiet frames in a row,
	// since an object shown in one frame's Update awakes in the next.
	public static void Settle ()
	{
		while (Host.Frame(0) || Host.Frame(0)) { }
	}

	// The first active object of the scene with that name (any name where null) that passes the test.
	public static GameObject Find (string name, Func<GameObject, bool> test)
	{
		foreach (var obj in Host.Objects)
			if (obj.activeInHierarchy && (name == null || obj.name == name) && test(obj)) return obj;
		return null;
	}

	static void Print ()
	{
		Console.WriteLine("== " + Application.loadedLevelName + "  timeScale " + Time.timeScale + "  volume " + AudioListener.volume);
		foreach (var obj in Host.Objects)
		{
			if (!obj.activeInHierarchy) continue;
			string shown = "  " + (obj.transform.parent != null ? obj.transform.parent.gameObject.name + "/" : "") + obj.name;
			var label = obj.GetComponent<UILabel>();
			if (label != null) shown += "  \"" + (label.text ?? "").Replace("\n", " | ") + "\"";
			var audio = obj.GetComponent<AudioSource>();
			if (audio != null && audio.isPlaying) shown += "  plays " + audio.clip.name + (audio.loop ? " (loop)" : "");
			var animation = obj.GetComponent<Animation>();
			if (animation != null && animation.playing != null) shown += "  plays " + animation.playing;
			var skin = obj.GetComponent<SkinnedMeshRenderer>();
			if (skin != null && skin.material.mainTexture) shown += "  texture " + skin.material.mainTexture.name;
			var gun = obj.GetComponent<Gun>();
			if (gun != null) shown += "  crosshair " + (gun.CrosshairImg ? gun.CrosshairImg.name : "none") + (gun.Zooming ? " zoomed" : "");
			if (obj.GetComponent<PlayerLocationScript>() != null) shown += "  at " + obj.transform.position;
			Console.WriteLine(shown);
		}
	}
}
