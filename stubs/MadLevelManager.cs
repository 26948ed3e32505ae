// Stand-in for Mad Level Manager: an ordered list of level names that the host configures, as the
// editor's configuration asset does, loaded through Application.LoadLevel.
using System.Collections.Generic;
using UnityEngine;

namespace MadLevelManager
{
	public static class MadLevel
	{
		public static List<string> levelNames = new List<string>();

		public static string currentLevelName { get { return Application.loadedLevelName; } }

		public static void LoadLevelByName (string name) { Application.LoadLevel(name); }

		public static bool HasNext () { return levelNames.IndexOf(currentLevelName) + 1 < levelNames.Count; }

		public static string GetNextLevelName () { return levelNames[levelNames.IndexOf(currentLevelName) + 1]; }
	}
}
