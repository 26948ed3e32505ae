// Stand-in for Unity Ads (namespace UnityEngine.Advertisements): no ad network, no video. Show answers
// at once, Finished once initialized, else Failed.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool isInitialized;

		public static void Initialize (string gameId, bool testMode) { isInitialized = true; }

		public static void Show (string placementId, ShowOptions options)
		{
			options.resultCallback(isInitialized ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}
