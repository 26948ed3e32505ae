/*
 * Starts Unity Ads on supported platforms, waits until the rewardedVideo placement is ready, shows
 * it once and logs how it ended.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityServiceAds : MonoBehaviour {

    private string gameId = "YOUR_UNITY_ADS_GAME_ID";
    
    // Use this for initialization
    IEnumerator Start () {
        Debug.Log("gameID: "+gameId);
        // On platforms without ad support Initialize is skipped, and the wait loop below keeps
        // yielding.
        if (Advertisement.isSupported)
        {
            // The second argument is the test-mode flag.
            Advertisement.Initialize(gameId, true);
        }
        // Shows the rewarded placement once it is loaded, so never where ads are unsupported.
        while (!Advertisement.IsReady("rewardedVideo")) { yield return null; }
        ShowRewardedVideo();
    }

    private void ShowRewardedVideo()
    {
        ShowOptions options = new ShowOptions();
        // Unity Ads calls HandleShowResult when the video closes.
        options.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideo", options);
    }

    /// <summary>
    /// Each result is only logged; nothing here grants a reward.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");
        
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }
}
