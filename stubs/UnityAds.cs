// Stand-in for Unity Ads (namespace UnityEngine.Advertisements): no ad network, no video. Initialize
// is answered in the next frame, as the real service answers later; Show answers at once, Finished
// once initialized, else Failed.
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
		static int initializedFrame = int.MaxValue;

		public static bool isInitialized
		{
			get { return Time.frameCount >= initializedFrame; }
			set { initializedFrame = value ? Time.frameCount : int.MaxValue; }
		}

		public static void Initialize (string gameId, bool testMode) { initializedFrame = Math.Min(initializedFrame, Time.frameCount + 1); }

		public static bool IsReady (string placementId) { return isInitialized; }

		public static void Show (string placementId, ShowOptions options)
		{
			options.resultCallback(isInitialized ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}
