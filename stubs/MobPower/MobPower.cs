// Plain stand-in for the MobPower ad SDK (an ad service). As the SDK's UnitySendMessage does, its
// answers go to the object named MobPowerManager: the SDK start answers onSDKInitSuccessed, a
// requested video loads at once, and a shown video completes, then closes, on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class MobPower
{
    static HashSet<string> Ready = new HashSet<string>();

    static void Send(string _Method, string _Value)
    {
        GameObject manager = GameObject.Find("MobPowerManager");
        if (manager != null)
        {
            manager.SendMessage(_Method, _Value);
        }
    }

    public static void init(string appId)
    {
        Send("onSDKInitSuccessed", appId);
    }

    public static void showMsg(string msg, bool show = false)
    {
        Debug.Log(msg);
    }

    public static void loadAppWallPluginsForAdUnits(string[] unitIds)
    {
    }

    public static void preloadAppWallAd(string unitId)
    {
    }

    public static void showAppWallAd(string unitId)
    {
        Debug.Log("(MobPower app wall shown: " + unitId + ")");
    }

    public static void loadRewardedVideoPluginsForAdUnits(string[] unitIds)
    {
    }

    public static bool isVideoReadyToPlay(string unitId)
    {
        return Ready.Contains(unitId);
    }

    public static void requestRewardedVideo(string unitId)
    {
        Ready.Add(unitId);
        Send("onRewardedVideoLoaded", unitId);
    }

    public static void showRewardedVideo(string unitId, string rewardId, string userId)
    {
        if (!Ready.Remove(unitId))
        {
            Send("onRewardedVideoFailed", unitId);
            return;
        }
        Engine.Later(() =>
        {
            Send("onRewardedVideoComplete", unitId);
            Send("onRewardedVideoClose", "true");
        });
    }
}

// The native ad list that MobPowerManager parses; the game reads nothing from it.
[Serializable]
public class MPCampaignArrayWrapper
{
}
