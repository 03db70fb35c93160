// Plain stand-in for Unity Monetization's rewarded placements (an ad service): after Initialize
// every placement is ready, and a shown video finishes on the next frame.
using System;

namespace UnityEngine.Monetization
{
    public enum ShowResult { Finished, Skipped, Failed }

    public class ShowAdCallbacks
    {
        public Action<ShowResult> finishCallback;
    }

    public class PlacementContent
    {
    }

    public class ShowAdPlacementContent : PlacementContent
    {
        public void Show(ShowAdCallbacks callbacks = null)
        {
            Debug.Log("(Unity video shown)");
            Engine.Later(() => callbacks?.finishCallback?.Invoke(ShowResult.Finished));
        }
    }

    public static class Monetization
    {
        static bool Ready;

        public static void Initialize(string gameId, bool testMode) { Ready = true; }
        public static bool IsReady(string placementId) { return Ready; }
        public static PlacementContent GetPlacementContent(string placementId) { return Ready ? new ShowAdPlacementContent() : null; }
    }
}
