// Plain stand-in for Unity Ads' banner (an ad service): a load succeeds at once; show and hide
// are logged.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId, bool testMode)
        {
        }

        public static class Banner
        {
            public static bool isLoaded;

            public static void Load(string placementId) { isLoaded = true; }
            public static void Show() { Debug.Log("(Unity banner shown)"); }
            public static void Hide(bool destroy) { Debug.Log("(Unity banner hidden)"); }
        }
    }
}
