// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is fetched or shown. Every placement
// is ready, and Show prints the placement and reports that the ad finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Advertisement.Show: " + placementId);
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
