/*
 * Receives callbacks about SDK initialisation and about rewarded, native and interstitial ads as
 * public methods that each take one string. Each callback is logged through MobPower.showMsg, and
 * most are rebroadcast through static UnityAction fields that other components subscribe to. The
 * string argument is only logged, and subscribers are invoked with no arguments, so they cannot
 * tell which unit or error triggered them. Native ad loads also parse their JSON payload into the
 * static nativeCampaign before raising their event.
 */
using UnityEngine;
using UnityEngine.Events;

public class MobPowerManager : MonoBehaviour
{    
    /// <summary>
    /// These are static, so subscriptions belong to the class rather than to any instance. Each
    /// stays null until something adds a handler, and the handlers below check for that before
    /// invoking.
    /// </summary>
    public static UnityAction onSDKInitSuccessed_Event;
    public static UnityAction onSDKInitFailed_Event;
    public static UnityAction onRewardedVideoLoaded_Event;
    public static UnityAction onRewardedVideoStart_Event;
    public static UnityAction onRewardedVideoComplete_Event;
    public static UnityAction onRewardedVideoClose_Event;
    public static UnityAction onRewardedVideoClicked_Event;
    public static UnityAction onRewardedVideoFailed_Event;
    public static UnityAction onNativeAdLoaded_Event;
    public static UnityAction onNativeLoadError_Event;
    public static UnityAction onNativeAdfilled_Event;
    public static UnityAction onNativeAdClicked_Event;
    public static UnityAction onNativeAdClickStart_Event;
    public static UnityAction onNativeAdClickEnd_Event;
    public static UnityAction onInterstitialAdLoadError_Event;
    public static UnityAction onInterstitialAdLoaded_Event;
    public static UnityAction onInterstitialAdShowed_Event;
    public static UnityAction onInterstitialAdClicked_Event;
    public static UnityAction onInterstitialAdClose_Event;

    #region 常量
    /// <summary>
    /// Same value that Awake gives the GameObject's name.
    /// </summary>
    public static string tagName = "MobPowerManager";
    #endregion

    private void Awake()
    {
       // Overrides whatever name the object had in the scene, so lookups by GameObject name find
       // it under this fixed value.
       this.name = "MobPowerManager";
       Debug.Log("这里一定要设置--> !!!!"); 
    }

    #region 激励视频广告
    public void onRewardedVideoLoaded(string unitid)
    {
        MobPower.showMsg("Tester --unity onRewardedVideoLoaded:" + unitid);
        // The null check is needed because invoking a delegate with no subscribers throws a
        // NullReferenceException; every handler that raises an event repeats it.
        if (onRewardedVideoLoaded_Event != null){ onRewardedVideoLoaded_Event(); }
    }

    public void onRewardedVideoStart(string unitid)
    {
        MobPower.showMsg("Tester --unity onRewardedVideoStart:" + unitid);
        if (onRewardedVideoStart_Event != null) { onRewardedVideoStart_Event(); }
    }

    public void onRewardedVideoComplete(string unitid)
    {
        MobPower.showMsg("Tester --unity onRewardedVideoComplete:" + unitid);
        if (onRewardedVideoComplete_Event != null) { onRewardedVideoComplete_Event(); }
    }

    public void onRewardedVideoClose(string isClosedByUser)
    {
        // The isClosedByUser text is only logged; subscribers are called the same way whatever it
        // holds.
        MobPower.showMsg("Tester --unity onRewardedVideoClose:" + isClosedByUser);
        if (onRewardedVideoClose_Event != null) { onRewardedVideoClose_Event(); }
    }

    public void onRewardedVideoClicked(string unitid)
    {
        MobPower.showMsg("Tester --unity onRewardedVideoClicked:" + unitid);
        if (onRewardedVideoClicked_Event != null) { onRewardedVideoClicked_Event(); }
    }

    public void onRewardedVideoFailed(string error)
    {
        MobPower.showMsg("Tester --unity onRewardedVideoFailed:" + error);
        if (onRewardedVideoFailed_Event != null) { onRewardedVideoFailed_Event(); }
    }

    public void onRewardedVideoADS2SCallback(string result)
    {
        // This handler, onRewardedVideoResume and onVideoPause only log; no static event exists
        // for them.
        MobPower.showMsg("Tester --unity onRewardedVideoADS2SCallback:" + result);

    }

    public void onRewardedVideoResume(string unitid)
    {
        MobPower.showMsg("Tester --unity onRewardedVideoResume:" + unitid);
    }

    public void onVideoPause(string unitid)
    {
        MobPower.showMsg("Tester --unity onVideoPause:" + unitid);
    }
    #endregion

    #region 原生广告
    public void onNativeAdLoaded(string adlistjson)
    {
        MobPower.showMsg("unity onNativeAdLoaded:" + adlistjson);
        // Parsed before the event fires so that subscribers can read nativeCampaign at once; a
        // later load overwrites the previous result.
        nativeCampaign = JsonUtility.FromJson<MPCampaignArrayWrapper>(adlistjson);
        if (onNativeAdLoaded_Event != null) { onNativeAdLoaded_Event(); }
    }

    public void onNativeLoadError(string errorMsg)
    {
        MobPower.showMsg("Tester --unity onNativeLoadError:" + errorMsg);
        if (onNativeLoadError_Event != null) { onNativeLoadError_Event(); }
    }

    public void onNativeAdfilled(string unitid)
    {
        MobPower.showMsg("Tester --unity onNativeAdfilled:" + unitid);
        if (onNativeAdfilled_Event != null) { onNativeAdfilled_Event(); }
    }
  
    public void onNativeAdClicked(string adinfojson)
    {
        MobPower.showMsg("Tester --unity onNativeAdClicked:" + adinfojson);
        if (onNativeAdClicked_Event != null) { onNativeAdClicked_Event(); }
    }

    public void onNativeAdClickStart(string adinfojson)
    {
        MobPower.showMsg("Tester --unity onNativeAdClickStart:" + adinfojson);
        if (onNativeAdClickStart_Event != null) { onNativeAdClickStart_Event(); }
    }

    public void onNativeAdClickEnd(string adinfojson)
    {
        MobPower.showMsg("Tester --unity onNativeAdClickEnd:" + adinfojson);
        if (onNativeAdClickEnd_Event != null) { onNativeAdClickEnd_Event(); }
    }
    #endregion

    #region SDK初始化
    //初始化成功
    public void onSDKInitSuccessed(string appid)
    {
        MobPower.showMsg("Tester --unity onSDKInitSuccessed:" + appid);
        print("sdk初始化成功");
        if (onSDKInitSuccessed_Event != null)
        {
            // Wrapping the delegate in a fresh UnityEvent and invoking it calls the same
            // subscribers as invoking the delegate directly.
            UnityEvent m_UnityEvent = new UnityEvent();
            m_UnityEvent.AddListener(onSDKInitSuccessed_Event);
            m_UnityEvent.Invoke();
            print("執行成功事件");
        }

        // Runs after the static event, and only if a MobPowerAdsIdManager exists; FindObjectOfType
        // returns the first active one it finds.
        MobPowerAdsIdManager AdsIdManager_Need = FindObjectOfType<MobPowerAdsIdManager>();
        if (AdsIdManager_Need != null)
        {
            print("找到id控制者");
            // 找到執行初始化
            AdsIdManager_Need.onSDKInitSuccessed_Event();
        }

    }

    //初始化失败
    public void onSDKInitFailed(string errormsg)
    {
        MobPower.showMsg("Tester --unity onSDKInitFailed:" + errormsg);
        // Unlike success, failure only raises the static event and does not notify
        // MobPowerAdsIdManager.
        if (onSDKInitFailed_Event != null) { onSDKInitFailed_Event(); }
    }

    #endregion

    #region 插屏广告
    public void onInterstitialAdLoadError(string errcode)
    {
        MobPower.showMsg("Tester -- unity onInterstitialadLoadError:" + errcode);
        if (onInterstitialAdLoadError_Event != null) { onInterstitialAdLoadError_Event(); }
    }

    public void onInterstitialAdLoaded(string unitid)
    {
        MobPower.showMsg("Tester --unity onInterstitialadAdLoaded:" + unitid);
        if (onInterstitialAdLoaded_Event != null) { onInterstitialAdLoaded_Event(); }
    }

    public void onInterstitialAdShowed(string unitid)
    {
        MobPower.showMsg("Tester --unity onInterstitialadAdShowed:" + unitid);
        if (onInterstitialAdShowed_Event != null) { onInterstitialAdShowed_Event(); }
    }

    public void onInterstitialAdClicked(string unitid)
    {
        MobPower.showMsg("Tester --unity onInterstitialadAdClicked:" + unitid);
        if (onInterstitialAdClicked_Event != null) { onInterstitialAdClicked_Event(); }
    }

    public void onInterstitialAdClose(string unitid)
    {
        MobPower.showMsg("Tester --unity onInterstitialadAdClose:" + unitid);
        if (onInterstitialAdClose_Event != null) { onInterstitialAdClose_Event(); }
    }
    #endregion


    /// <summary>
    /// Last native ad list parsed in onNativeAdLoaded; it stays null until the first one arrives.
    /// </summary>
    public static MPCampaignArrayWrapper nativeCampaign;

}
