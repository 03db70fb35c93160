using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using RandomTool;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Monetization;
using UnityEngine.U2D;
using Xunit;

public class CallerTests : GameTest
{
    /// <summary>
    /// Puts one component of type T on a new, otherwise empty GameObject, so a script can be tested
    /// without a scene.
    /// </summary>
    static T Add<T>(string _Name = "Test") where T : Component, new()
    {
        return new GameObject(_Name).AddComponent<T>();
    }

    [Fact]
    public void EachAdNetworkShowsThroughItsStandInAndPaysTheReward()
    {
        Launch();
        // Every network gets this same callback, so each ad that pays raises the count by exactly
        // one.
        int rewards = 0;
        void Reward() { rewards++; }

        Find<AdmobVideoManager>().ShowRewardedAd(Reward);
        Engine.Step();
        Assert.Equal(1, rewards);
        Assert.True(Find<AdmobVideoManager>().GetAdsReady());

        // The first check, before a step, shows that the interstitial pays its reward one frame
        // later, not during the call.
        Find<AdmobIntersititialManager>().ShowRewardedAd(Reward);
        Assert.Equal(1, rewards);
        Engine.Step();
        Assert.Equal(2, rewards);
        // A shown interstitial is spent: the next one must be a new ad, loaded and ready.
        Assert.True(Find<AdmobIntersititialManager>().GetAdsReady());

        UnityVideoManager unity = Find<UnityVideoManager>();
        Assert.True(unity.GetAdsReady());
        unity.ShowRewardedAd(Reward);
        Engine.Step();
        Assert.Equal(3, rewards);
        // HandleShowResult is private, so reflection calls it directly. A Skipped result must
        // leave the count at 3, meaning a skipped ad pays nothing.
        typeof(UnityVideoManager).GetMethod("HandleShowResult", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(unity, new object[] { ShowResult.Skipped });
        Assert.Equal(3, rewards);

        // MobPower: the SDK start reached the id manager, which initialised the video manager.
        Assert.Contains("找到id控制者", Output.ToString());
        MobPowerVideoManager mobPower = Find<MobPowerVideoManager>();
        // The two checks in a row require that the first readiness query answers false and the
        // second true.
        Assert.False(mobPower.GetAdsReady());
        Assert.True(mobPower.GetAdsReady());
        mobPower.ShowRewardedAd(Reward);
        Engine.Step();
        Assert.Equal(4, rewards);
        Assert.Contains("onRewardedVideoClose:true", Output.ToString());

        Find<MobPowerAppWallManager>().showAppWall();
        Assert.Contains("(MobPower app wall shown: mobpowerappwall)", Output.ToString());

        bool loaded = false;
        MobPowerManager.onNativeAdLoaded_Event += () => loaded = true;
        Find<MobPowerManager>().onNativeAdLoaded("{\"list\":[{\"title\":\"ad\"}]}");
        Assert.True(loaded);
        Assert.NotNull(MobPowerManager.nativeCampaign);

        // Banners stay away once ads are removed.
        PlayerPrefs.SetInt("Remove_Ads", 1);
        Advertisement.Banner.isLoaded = false;
        AdmobBannerManager admob_Banner = Add<AdmobBannerManager>();
        UnityBannerManager unity_Banner = Add<UnityBannerManager>();
        Engine.Step();
        Assert.False(admob_Banner.GetAdsReady());
        Assert.False(unity_Banner.GetAdsReady());
        PlayerPrefs.SetInt("Remove_Ads", 0);
        admob_Banner.LoadBannerAd();
        unity_Banner.LoadBannerAd();
        Assert.True(admob_Banner.GetAdsReady());
        Assert.True(unity_Banner.GetAdsReady());

        // The bonus potion through the interstitial.
        Click("Play");
        Engine.Run(1);
        BonusControl bonus = Find<BonusControl>();
        // The NPC is called before the interstitial is shown. One step later the potion must be in
        // Buff_Item and its message on screen.
        bonus.CallNPC();
        bonus.ShowInterstitialAds();
        Engine.Step();
        Assert.Equal(1, (int)Data().Buff_Item);
        Assert.Contains("You got the potion!", Screen());
    }

    [Fact]
    public void WeightedRandomListFavoursWeightAndKeepsShortLists()
    {
        // Only the middle entry has any weight, so a single pick must always be index 1.
        List<RandomObject> list = new List<RandomObject>
        {
            new RandomObject { Weight = 0 }, new RandomObject { Weight = 1000 }, new RandomObject { Weight = 0 }
        };
        // Asking for two of three needs two different objects, even though the second one must
        // come from the zero-weight entries.
        List<RandomObject> two = RandomHelper.GetRandomList(list, 2);
        Assert.Equal(2, two.Count);
        Assert.NotSame(two[0], two[1]);
        for (int i = 0; i < 20; i++)
        {
            Assert.Equal(1, RandomHelper.GetRandomList(list, 1)[0].Index);
        }
        // Asking for as many entries as the list holds (3), or for none (0), must return the list
        // instance itself, not a copy.
        Assert.Same(list, RandomHelper.GetRandomList(list, 3));
        Assert.Same(list, RandomHelper.GetRandomList(list, 0));

        Add<RandomTest>().RandomList = list;
        Engine.Step();
        // Splitting on the marker gives one more piece than it has occurrences, so 31 pieces means
        // RandomTest logged 30 picks in its first frame.
        Assert.Equal(30, Output.ToString().Split("這次取的隨機值").Length - 1);
    }

    [Fact]
    public void NextDayIsTrueOnlyAfterTheSavedDate()
    {
        Time_Test time = Add<Time_Test>();
        // With no saved date yet, the check counts as a new day.
        Assert.True(time.IsNextDay());
        time.SaveTimeData();
        Assert.False(time.IsNextDay());
        // This writes yesterday's date. On the 1st the day becomes 0 and the month goes back one.
        // On 1 January the month becomes 0 and the year goes back one. Either way the saved date
        // comes before today, so the check must be true again.
        PlayerPrefs.SetInt("Day", DateTime.Now.Day - 1);
        PlayerPrefs.SetInt("Month", DateTime.Now.Day == 1 ? DateTime.Now.Month - 1 : DateTime.Now.Month);
        PlayerPrefs.SetInt("Year", DateTime.Now.Day == 1 && DateTime.Now.Month == 1 ? DateTime.Now.Year - 1 : DateTime.Now.Year);
        Assert.True(time.IsNextDay());
    }

    [Fact]
    public void TestWipesPlainAndObscuredPrefs()
    {
        PlayerPrefs.SetInt("Tutorial", 2);
        ObscuredPrefs.SetString("m_SkinData_0", "{}");
        Add<TEST>();
        Engine.Step();
        // Resetting reloads the prefs from the save folder, so these checks show that the wipe
        // reached the files, not just the values in memory.
        Engine.Reset(SaveDir);
        Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
        Assert.Equal("", ObscuredPrefs.GetString("m_SkinData_0"));
    }

    [Fact]
    public void BundleAtlasesAreFiledByNameAndAMissingBundleStops()
    {
        string dir = Path.Combine(Application.streamingAssetsPath, "AssetBundles");
        Directory.CreateDirectory(dir);
        // Each line is one atlas: its name first, then its sprite names. This file therefore holds
        // two atlases, one with two sprites and one with one.
        File.WriteAllText(Path.Combine(dir, "icons"), "icon_hair icon_h_001 icon_h_002\nicon_eyes icon_e_001\n");
        ImageLibrary library = Add<ImageLibrary>();
        library.SetSkinData();
        LoadAssetBundle loader = Add<LoadAssetBundle>();
        int calls = 0;
        library.StartCoroutine(loader.LoadLocalAssetBundles(atlases => { calls++; library.SetSkinIcon_Library(atlases); }, "icons"));
        // No bundle of this name exists, so its callback must never run. The calls count stays at
        // 1, and the not-found message is logged.
        library.StartCoroutine(loader.LoadLocalAssetBundles(atlases => calls++, "missing"));
        int web_Atlases = 0;
        library.StartCoroutine(loader.LoadWebAssetBundles(atlases => web_Atlases = atlases.Length, Path.Combine(dir, "icons")));
        Engine.Step();
        // The file is deleted before the asserts, so a failing check cannot leave it in the shared
        // StreamingAssets folder for another test.
        File.Delete(Path.Combine(dir, "icons"));
        Assert.Equal(1, calls);
        Assert.Equal(2, web_Atlases);
        // The hair atlas is filed under skin type 2. Index 1 is its second sprite, so the icon is
        // icon_h_002.
        Assert.Equal("icon_h_002", library.GetSkinIcon(2, 1).name);
        Assert.Equal("icon_e_001", library.GetSkinIcon(5, 0).name);
        // No atlas in the file is named for this entry, so its library stays null.
        Assert.Null(library.SkinData_List[1].Icon_Library);
        Assert.Contains("找不到資源", Output.ToString());
    }

    [Fact]
    public void SmallEffectsDoWhatTheirCommentsSay()
    {
        AutoRotate rotate = Add<AutoRotate>();
        Shake shake = Add<Shake>();
        shake.Target = new GameObject("Target");
        shake.Target.transform.localPosition = new Vector3(1, 0, 0);
        // As a scene does: the camera is set before fix_camera wakes.
        GameObject camera_Obj = new GameObject("Camera");
        // The object is inactive while the camera field is set. This way fix_camera sees the field
        // already set when it wakes on activation.
        camera_Obj.SetActive(false);
        Camera camera = camera_Obj.AddComponent<Camera>();
        camera_Obj.AddComponent<fix_camera>().camera = camera;
        camera_Obj.SetActive(true);
        Engine.Step();
        Assert.Equal(11.85f, camera.orthographicSize, 2);
        Engine.Step();
        // AutoRotate has had two frames by now. The precision argument 3 compares to three decimal
        // places.
        Assert.Equal(-3f, rotate.transform.rotation.eulerAngles.z, 3);
        // The target starts at x = 1, and a strength of 2 may move it anywhere from 1 - 2 = -1 to
        // 1 + 2 = 3.
        shake.ShakePlay(2);
        Engine.Step();
        Assert.InRange(shake.Target.transform.localPosition.x, -1f, 3f);
        Engine.Run(0.1f);
        // After a tenth of a second the shake must be over and the target back exactly at its
        // start.
        Assert.Equal(1f, shake.Target.transform.localPosition.x);

        MoneyObj money = Add<MoneyObj>();
        money.Img = money.gameObject.AddComponent<SpriteRenderer>();
        money.Img_Library = new[] { new Sprite("coin") };
        money.SetMoneyObj(0);
        DeamgeDisplayObj damage = Add<DeamgeDisplayObj>();
        damage.Txt = damage.gameObject.AddComponent<TextMesh>();
        damage.Cirt = new GameObject("Crit").AddComponent<SpriteRenderer>();
        damage.SetDeamgeDisplay(3, true);
        ItemIcon icon = Add<ItemIcon>();
        icon.Img = icon.gameObject.AddComponent<SpriteRenderer>();
        icon.End_Pos = new Vector3(0, 2, 0);
        icon.Show(new Sprite("icon"));
        Assert.True(damage.Cirt.gameObject.activeSelf);
        Assert.Equal("3", damage.Txt.text);
        // After one second, the coin must have hidden itself and the icon must have reached
        // End_Pos (y = 2) and disabled itself. The damage number lasts longer and is checked after
        // two more seconds.
        Engine.Run(1);
        Assert.False(money.gameObject.activeSelf);
        Assert.Equal(2f, icon.transform.position.y);
        Assert.False(icon.enabled);
        Engine.Run(2);
        Assert.False(damage.gameObject.activeSelf);

        ClickEffectControl pool = Add<ClickEffectControl>();
        pool.Effect_Prefab = Engine.Prefab(new GameObject("Effect"));
        pool.Effect_Prefab.AddComponent<ClickEffectObj>();
        pool.GetEffect(Vector3.zero);
        pool.GetEffect(Vector3.one);
        Assert.Equal(2, pool.Effect_List.Count);
        // Hiding the first effect frees it. The next request must reuse it, moved to x = 5, so the
        // pool still holds 2.
        pool.Effect_List[0].Hide();
        pool.GetEffect(new Vector3(5, 5, 0));
        Assert.Equal(2, pool.Effect_List.Count);
        Assert.Equal(5f, pool.Effect_List[0].transform.position.x);

        LockMask mask = Add<LockMask>();
        // Each call flips the mask: the first shows it and the second hides it.
        mask.ChangeLockStatus();
        Assert.True(mask.gameObject.activeSelf);
        mask.ChangeLockStatus();
        Assert.False(mask.gameObject.activeSelf);
    }

    [Fact]
    public void RestoreAsksTheAppleStoreOnlyOnIPhone()
    {
        Launch();
        Find<Purchaser>().RestorePurchases();
        // Application.platform starts as Android, so restoring must stop before the continuing log
        // line.
        Assert.DoesNotContain("RestorePurchases continuing", Output.ToString());
        // Dispose sets the platform back to Android, so this change does not reach other tests.
        Application.platform = RuntimePlatform.IPhonePlayer;
        Find<Purchaser>().RestorePurchases();
        Assert.Contains("RestorePurchases continuing: True", Output.ToString());
    }
}
