/*
 * Rewarded-video ad unit backed by Unity Monetization. Start initialises the SDK, and GetAdsReady
 * fetches and caches the placement content for AdsId. ShowRewardedAd plays that content and calls
 * GetRewarded only when the result is Finished.
 */
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.Events;

public class UnityVideoManager : Video_AdClass
{
    #region Var

    string gameId = "YOUR_UNITY_GAME_ID";

    bool testMode = false;

    private ShowAdPlacementContent ad = null;
    #endregion



    // Start is called before the first frame update
    private void Start()
    {
        Init();
    }

    public override void Init()
    {
        base.Init();

        //上架用
        gameId = "YOUR_UNITY_GAME_ID";

        Monetization.Initialize(gameId, testMode);
    }


    #region Public
    public override bool GetAdsReady()
    {
        if (ad == null)
        {
            // The as cast yields null if the placement is not show-ad content, which leaves ad
            // null so the next call tries again.
            ad = Monetization.GetPlacementContent(AdsId) as ShowAdPlacementContent;
        }
        IsReady = Monetization.IsReady(AdsId);


        if (TT != null) { TT.text = IsReady.ToString(); }
        return IsReady;
    }

    public override void TestAdsReady()
    {
        IsReady = GetAdsReady();
        if (TT != null) { TT.text = IsReady.ToString(); }

        print("IsReady:" + IsReady);
    }

    public override void TestAdsShow()
    {
        print("Show Unity Ads");
        // Needs ad to have been fetched by an earlier GetAdsReady call, as does ShowRewardedAd.
        ad.Show();
    }
    #endregion

    #region Private

    public override void ShowRewardedAd(UnityAction _Action)
    {
        Unity_Event.RemoveAllListeners();
        if (_Action != null) { Unity_Event.AddListener(_Action); }

        var showAdCallbacks = new ShowAdCallbacks();
        showAdCallbacks.finishCallback += HandleShowResult;
        ad.Show(showAdCallbacks);
    }

    void HandleShowResult(ShowResult result)
    {
        // Skipped and Failed results lead only to log messages; GetRewarded runs for Finished
        // alone.
        if (result == ShowResult.Finished)
        {
            GetRewarded();
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("The player skipped the video - DO NOT REWARD!");
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }
    #endregion
}
