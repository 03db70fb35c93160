/*
 * Rewarded-video ad unit backed by the MobPower plugin. Init loads the plugin for AdsId and
 * subscribes to MobPowerManager's static rewarded-video events. GetAdsReady reports readiness and
 * requests a new video when none is ready, and a completed video leads to GetRewarded.
 */
using UnityEngine;
using UnityEngine.Events;

public class MobPowerVideoManager : Video_AdClass
{

    public override void Init()
    {
        base.Init();
        enabled = true;
        string[] viewIds = new string[] { AdsId };
        MobPower.loadRewardedVideoPluginsForAdUnits(viewIds);
        //加入事件
        AddEvent();
    }

    public override bool GetAdsReady()
    {
        print("嘗試取得MobPower影片廣告:" + AdsId);
        print("IsReady?:" + MobPower.isVideoReadyToPlay(AdsId));
        IsReady = MobPower.isVideoReadyToPlay(AdsId);

        // 如果沒有 => 那就再拿一次
        if (IsReady == false)
        {
            print("VideoId:" + AdsId);
            // Asks for another video so that a later call may see it ready; this call still
            // returns false.
            MobPower.requestRewardedVideo(AdsId);
        }
        
        return IsReady;
    }

    public override void ShowRewardedAd(UnityAction _Action)
    {
        // Clearing first keeps only the latest action registered, so an earlier request's action
        // is not left in Unity_Event.
        Unity_Event.RemoveAllListeners();
        if (_Action != null) { Unity_Event.AddListener(_Action); }
        MobPower.showRewardedVideo(AdsId, "rewardId", "userid");
    }


    #region EVENT
    /// <summary>
    /// Subscriptions are never removed here, and each call adds them again, so running Init twice
    /// makes one completed video call GetRewarded twice.
    /// </summary>
    public void AddEvent()
    {
        MobPowerManager.onRewardedVideoLoaded_Event += onRewardedVideoLoaded_Event;
        MobPowerManager.onRewardedVideoFailed_Event += onRewardedVideoFailed_Event;
        MobPowerManager.onRewardedVideoComplete_Event += onRewardedVideoComplete_Event;
        MobPowerManager.onRewardedVideoClose_Event += onRewardedVideoClose_Event;
        MobPowerManager.onRewardedVideoClicked_Event += onRewardedVideoClicked_Event;
      
    }

    void onRewardedVideoLoaded_Event()
    {
        Debug.Log("MINOVEL:獎勵廣告載入");
    }

    void onRewardedVideoStart_Event()
    {
        Debug.Log("MINOVEL:獎勵廣告開始播放");
    }

    void onRewardedVideoComplete_Event()
    {
        Debug.Log("MINOVEL:獎勵廣告看完了，拿獎勵");
        GetRewarded();
    }

    void onRewardedVideoClose_Event()
    {
        Debug.Log("MINOVEL:獎勵廣告被關閉");
    }

    void onRewardedVideoFailed_Event()
    {
        Debug.Log("MINOVEL:獎勵廣告載入失敗");
    }

    void onRewardedVideoClicked_Event()
    {
        Debug.Log("MINOVEL:獎勵廣告被點擊");
    }
    #endregion


    public override void TestAdsReady()
    {
        print("IsReady:" + GetAdsReady());
        // Calls GetAdsReady a second time, which can issue another request if the first check
        // found nothing ready.
        if (TT != null) { TT.text = GetAdsReady().ToString(); }
    }

    public override void TestAdsShow()
    {
        MobPower.showRewardedVideo(AdsId, "rewardId", "userid");
    }
    
}
