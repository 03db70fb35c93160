/*
 * Tests of the Play scene, driven through GameTest helpers. LaunchPlay seeds PlayerPrefs and
 * launches the scene. Tap and Click feed input, and Engine.Run advances simulated seconds. Screen
 * returns a text dump that the asserts search. PlayerPrefs and Data() carry state across launches
 * within a test, so values set before a launch shape the scene it loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayTests : GameTest
{
    // The Play tutorial is done, unless a test says otherwise.
    void LaunchPlay(bool _Tutorial_Done = true)
    {
        // Storing 2 in Tutorial marks the Play tutorial done; passing false leaves the stored
        // value alone, so the tutorial prompt appears.
        if (_Tutorial_Done)
        {
            PlayerPrefs.SetInt("Tutorial", 2);
        }
        // Prefs are written before Launch so the scene reads them when it loads.
        Launch("Play");
    }

    [Fact]
    public void BoxIgnoresTapsUntilThePlayTutorialIsDone()
    {
        // The tutorial taps come 0.6 seconds apart. The third tap still leaves HP at 50/50 but
        // stores Tutorial 2, and only the fourth tap deals damage.
        LaunchPlay(false);
        Tap();
        Assert.Contains("Tap the box to break it open", Screen());
        Engine.Run(0.6f);
        Tap();
        Engine.Run(0.6f);
        Tap();
        Assert.Contains("HP: \"50/50\"", Screen());
        Assert.Equal(2, PlayerPrefs.GetInt("Tutorial"));
        Tap();
        Assert.Contains("HP: \"49/50\"", Screen());
    }

    [Fact]
    public void TapsOpenTheBoxForANewPieceThenTheNextBoxComes()
    {
        LaunchPlay();
        // Pool is counted before any tap, so the opened box can be shown to remove exactly one
        // piece.
        int pool = Pool();
        Tap();
        string screen = Screen();
        Assert.Contains("HP: \"49/50\"", screen);
        Assert.Contains("DamageText: \"1\"", screen);
        Assert.Contains("ClickEffectObj: click_effect", screen);
        Assert.Equal(49, PlayerPrefs.GetInt("CurHP"));
        // These 49 taps use up the 49 HP left, so 50 taps in all open one box.
        for (int i = 0; i < 49; i++)
        {
            Tap();
        }
        Assert.Equal(pool - 1, Pool());
        Assert.Equal("Open", Find<Animator>().lastTrigger);
        Engine.Run(1);
        screen = Screen();
        Assert.Contains("ItemIcon: icon_", screen);
        Assert.Contains("TempIcon: icon_", screen);
        Assert.Contains("GetSkinButton", screen);
        // The icon's height is compared to three decimal places.
        Assert.Equal(2f, Find<ItemIcon>().transform.position.y, 3);
        // Owned pieces go from 22 at load, as the progress test shows, to 23.
        Assert.Equal(23, Data().CurValue);
        // Three more seconds close the reward view and bring a new box back at 50/50.
        Engine.Run(3);
        screen = Screen();
        Assert.DoesNotContain("GetSkinButton", screen);
        Assert.Contains("HP: \"50/50\"", screen);
        Tap();
        Assert.Contains("HP: \"49/50\"", Screen());
        // The piece is saved: a new run owns it.
        Launch();
        Assert.Equal(pool - 1, Pool());
    }

    // How many pieces are left to win.
    int Pool()
    {
        // Sums the Over_Library sizes of every Over_SkinData entry; an empty list gives 0.
        int count = 0;
        foreach (Over_SkinData over in Data().Over_SkinData_List)
        {
            count += over.Over_Library.Count;
        }
        return count;
    }

    [Fact]
    public void WithEveryPieceOwnedTheBoxStaysFinished()
    {
        // With CurHP at 1, the first tap finishes the box.
        PlayerPrefs.SetInt("CurHP", 1);
        LaunchPlay();
        // GetAllSkin empties Type_List. The finishing tap then shows the all-collected message and
        // the lock mask instead of the HP slider.
        Data().GetAllSkin();
        Assert.Empty(Data().Type_List);
        Tap();
        string screen = Screen();
        Assert.Contains("當前服裝已經收集完畢", screen);
        Assert.Contains("OverLockMask", screen);
        Assert.DoesNotContain("HPSlider", screen);
        Click("OK");
        // After OK, a tap plays Die_Hit, and relaunching restores the finished box with the Die
        // trigger.
        Tap();
        Assert.Equal("Die_Hit", Find<Animator>().lastTrigger);
        LaunchPlay();
        Assert.Contains("OverLockMask", Screen());
        Assert.Equal("Die", Find<Animator>().lastTrigger);
    }

    [Fact]
    public void PotionTriplesDamageFor20Seconds()
    {
        LaunchPlay();
        // Buff stays disabled while no potion is owned; AddBuffItem stores one, and the relaunch
        // shows the count.
        Assert.Contains("Buff: buff, disabled", Screen());
        Data().AddBuffItem(1);
        LaunchPlay();
        Assert.Contains("ItemNum: \"1\"", Screen());
        Click("Buff");
        Click("Yes");
        string screen = Screen();
        Assert.Contains("ItemNum: \"0\"", screen);
        Assert.Contains("Buff: buff, disabled", screen);
        Assert.Contains("BuffTimer", screen);
        // Tripled damage takes 50 to 47 with the crit shown. After 20 seconds the timer is gone
        // and a tap deals 1: 47 to 46.
        Tap();
        screen = Screen();
        Assert.Contains("HP: \"47/50\"", screen);
        Assert.Contains("Crit: crit", screen);
        Engine.Run(20);
        Assert.DoesNotContain("BuffTimer", Screen());
        Tap();
        Assert.Contains("HP: \"46/50\"", Screen());
    }

    [Fact]
    public void AutoAttackNeedsAVideoThenHitsEveryHalfSecond()
    {
        LaunchPlay();
        Video_AdClass[] videos = Find<AdsVideoControl>().Video_Arr;
        // An empty Video_Arr makes the ad call fail. The array is restored before the retry.
        Find<AdsVideoControl>().Video_Arr = new Video_AdClass[0];
        Click("Auto");
        Click("Yes");
        Assert.Contains("真是可惜，目前似乎無法調用到廣告", Screen());
        Click("OK");
        Find<AdsVideoControl>().Video_Arr = videos;
        Click("Auto");
        Click("Yes");
        // One step lets the video grant finish before IsAtk is checked.
        Engine.Step();
        Assert.True(Find<AutoAttack>().IsAtk());
        // 1.05 seconds covers two half-second hits, so HP drops from 50 to 48.
        Engine.Run(1.05f);
        string screen = Screen();
        Assert.Contains("HP: \"48/50\"", screen);
        Assert.Contains("Auto: auto, disabled", screen);
        Assert.Contains("AutoTimer: \"59", screen);
    }

    [Fact]
    public void BonusNpcComesWithAVideoForAPotionOrLeaves()
    {
        LaunchPlay();
        Assert.DoesNotContain("NPC", Screen());
        // The NPC appears just after 60 seconds and is gone 12 seconds later. Its Timer then reads
        // below 2, so the count has restarted.
        Engine.Run(60.1f);
        Assert.Contains("NPC: npc", Screen());
        Engine.Run(1);
        Assert.Equal("黏黏球", GameObject.Find("BGM").GetComponent<AudioSource>().clip.name);
        Engine.Run(12);
        Assert.DoesNotContain("NPC", Screen());
        Assert.True(Find<BonusControl>().Timer < 2);
        Engine.Run(60);
        Click("NPC");
        Click("Yes");
        Engine.Step();
        // Accepting the NPC's video adds one Buff_Item.
        Assert.Contains("You got the potion!", Screen());
        Assert.Equal(1, (int)Data().Buff_Item);
        Assert.Contains("ItemNum: \"1\"", Screen());
    }

    [Fact]
    public void SceneChangeBothWaysAsksWhileAPotionIsActive()
    {
        LaunchPlay();
        // Each scene sets its own BGM clip.
        Assert.Equal("收成頁的音樂", GameObject.Find("BGM").GetComponent<AudioSource>().clip.name);
        Click("Back");
        Engine.Run(1);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Assert.Equal("主選單音樂", GameObject.Find("BGM").GetComponent<AudioSource>().clip.name);
        Data().AddBuffItem(1);
        Click("Play");
        Engine.Run(1);
        Click("Buff");
        Click("Yes");
        Click("Back");
        // With a potion active, Back asks first: No stays in Play, and Yes returns to Main.
        Assert.Contains("Leaving will remove all potion effects", Screen());
        Click("No");
        Engine.Run(1);
        Assert.Equal("Play", SceneManager.GetActiveScene().name);
        Click("Back");
        Click("Yes");
        Engine.Run(1);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ProgressCountsOwnedOfAllAfterLoadAndEachBox()
    {
        PlayerPrefs.SetInt("CurHP", 1);
        LaunchPlay();
        // 22 of 284 pieces are owned at load, so the fill is 22/284, about 0.0775, checked to four
        // places.
        Assert.Contains("Value: \"22/284\"", Screen());
        Assert.Equal(22f / 284, Find<Progress>().Progress_Img.fillAmount, 4);
        Tap();
        Assert.Contains("Value: \"23/284\"", Screen());
        Assert.Equal(23f / 284, Find<Progress>().Progress_Img.fillAmount, 4);
    }
}
