/*
 * Drives the MobPower app-wall plugin for ad unit AdsId: Start runs Init, which registers the
 * unit, after which it can be preloaded or shown.
 */
using UnityEngine;


public class MobPowerAppWallManager : AppWall_AdClass
{
    public void Start()
    {
        Init();
    }
    public override void Init()
    {
        base.Init();
        string[] adsCodesForAdUnits = {AdsId};
        MobPower.loadAppWallPluginsForAdUnits(adsCodesForAdUnits);
    }
	
    public void preloadAppWall()
    {
        Debug.Log("preloadAppWall!");
        MobPower.showMsg("preloadAppWall", true);
        MobPower.preloadAppWallAd (AdsId);
    }
	
    public void showAppWall()
    {
        Debug.Log("showAppWall!");
        MobPower.showMsg("showAppWall", true);
        MobPower.showAppWallAd(AdsId);
    }
    /// <summary>
    /// App walls have no ready check, so this only reports that.
    /// </summary>
    public override void TestAdsReady()
    {
        print("IsReady:廣告牆無此判斷");
        if (TT != null)
            TT.text = "廣告牆無此判斷";
    }
    public override void TestAdsShow()
    {
        MobPower.showAppWallAd(AdsId);
    }
}
