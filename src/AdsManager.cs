using System;
using UnityEngine;
#pragma warning disable 618
using UnityEngine.Advertisements;
#pragma warning restore 618

/// <summary>
/// Shows interstitial and rewarded-video ads through Unity Ads.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public enum AdType
    {
        REWARDED_VIDEO,
        INTERSTATIAL
    }

    public string RewardedVideoPlacement = "rewardedVideo";

    public string InterstatialPlacement = "video";

    string Placement(AdType type)
    {
        return type == AdType.REWARDED_VIDEO ? RewardedVideoPlacement : InterstatialPlacement;
    }

    public bool IsAdAvailable(AdType type)
    {
        return Advertisement.IsReady(Placement(type));
    }

    /// <summary>
    /// The callback gets true when the ad was watched to the end.
    /// </summary>
    public void ShowAd(AdType type, Action<bool> callback)
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = result => callback(result == ShowResult.Finished);
        Advertisement.Show(Placement(type), options);
    }
}
