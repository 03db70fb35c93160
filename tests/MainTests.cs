using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class MainTests : GameTest
{
    [Fact]
    public void FirstLaunchLoadsStarterOutfitAndShowsMain()
    {
        Launch();
        LocalData data = Data();
        // The first launch must create all 23 slots. Slot 3 starts owning pieces 0, 1 and 9 and
        // wears piece 0.
        Assert.Equal(23, data.m_SkinData_List.Count);
        Assert.Equal(new[] { 0, 1, 9 }, data.m_SkinData_List[3].m_Library);
        Assert.Equal(0, data.m_SkinData_List[3].m_Currnet);
        // Owned and purchase-only pieces are out of the pool; hair back (15) is never drawn.
        Assert.DoesNotContain(9, data.Over_SkinData_List[1].Over_Library);
        Assert.DoesNotContain(15, data.Over_SkinData_List[1].Over_Library);
        // Pool 1 covers slot 3's pieces. Owned piece 9 and purchase-only pieces are removed from
        // it, which leaves 12 to be drawn.
        Assert.Equal(12, data.Over_SkinData_List[1].Over_Library.Count);
        Assert.DoesNotContain(15, data.Type_List);
        Assert.Contains(0, data.Type_List);
        Assert.Equal(1, PlayerPrefs.GetInt("IsFrist"));
        Assert.Equal(1, PlayerPrefs.GetInt("SaveVersion"));
        string screen = Screen();
        Assert.Contains("Skin_3: eb_001", screen);
        Assert.Contains("Skin_14: c_001", screen);
        Assert.Contains("Tag_22: \"背景\"", screen);
        Assert.Contains("SkinButton: null_icon", screen);
        Assert.Contains("Tutorial: tutorial_mask", screen);
    }

    [Fact]
    public void ReturningLaunchKeepsOutfitAndCollection()
    {
        Launch();
        Click("Tag_4");
        Click("SkinButton", 2);
        // Piece 4 goes into pool 1, the same pool that maps to slot 3 in the first-launch test.
        // After a relaunch, slot 3 must own it and the pool must no longer offer it.
        Data().AddSkin(1, 4);
        Launch();
        // A save that already exists takes the version-check path, which is logged, not the
        // first-run setup.
        Assert.Contains("進行版本確認", Output.ToString());
        Assert.Contains("Skin_4: h_003", Screen());
        Assert.Equal(new[] { 0, 1, 4, 9 }, Data().m_SkinData_List[3].m_Library);
        Assert.DoesNotContain(4, Data().Over_SkinData_List[1].Over_Library);
    }

    [Fact]
    public void VersionZeroSaveMovesToTheNewSlots()
    {
        // A save at version 0 is set up with the 19 old slots, all empty and worn as -1. Four of
        // them are then overwritten with the data to be moved.
        PlayerPrefs.SetInt("IsFrist", 1);
        PlayerPrefs.SetInt("SaveVersion", 0);
        for (int i = 0; i < 19; i++)
        {
            ObscuredPrefs.SetString("m_SkinData_" + i, "{\"m_Library\":[],\"IsNew_List\":[],\"m_Currnet\":-1,\"Dir\":1}");
        }
        ObscuredPrefs.SetString("m_SkinData_0", "{\"m_Library\":[3,4],\"IsNew_List\":[],\"m_Currnet\":3,\"Dir\":1}");
        ObscuredPrefs.SetString("m_SkinData_1", "{\"m_Library\":[3,4],\"IsNew_List\":[],\"m_Currnet\":4,\"Dir\":1}");
        // The third accessory slot wears 3 too, but the necklace has one slot.
        ObscuredPrefs.SetString("m_SkinData_2", "{\"m_Library\":[3],\"IsNew_List\":[],\"m_Currnet\":3,\"Dir\":1}");
        ObscuredPrefs.SetString("m_SkinData_9", "{\"m_Library\":[5],\"IsNew_List\":[],\"m_Currnet\":5,\"Dir\":-1}");
        Launch();
        var list = Data().m_SkinData_List;
        // Accessory 3 became necklace 0 and accessory 4 became accessory 3, worn where they were.
        Assert.Equal(new[] { 0 }, list[13].m_Library);
        Assert.Equal(0, list[13].m_Currnet);
        Assert.Equal(new[] { 3 }, list[1].m_Library);
        Assert.Equal(3, list[1].m_Currnet);
        Assert.Equal(-1, list[0].m_Currnet);
        Assert.Equal(-1, list[2].m_Currnet);
        // The old slot 9 moves as a whole to slot 12 and takes type 9, leaving slot 9 empty. The
        // moved data is written back under key 12.
        Assert.Equal(new[] { 5 }, list[12].m_Library);
        Assert.Equal(9, list[12].Type);
        Assert.Empty(list[9].m_Library);
        Assert.Equal(1, PlayerPrefs.GetInt("SaveVersion"));
        Assert.Contains("\"m_Library\":[5]", ObscuredPrefs.GetString("m_SkinData_12"));
    }

    [Fact]
    public void DressUpWearsTakesOffAndFallsBack()
    {
        Launch();
        Click("Tag_3");
        string screen = Screen();
        // Opening slot 3's tab lists its icons and marks new pieces.
        Assert.Contains("SkinButton: icon_eb_010", screen);
        Assert.Contains("New: new", screen);
        // The button at index 2 holds piece 1, so slot 3 shows eb_002, and m_Currnet 1 is saved at
        // once. Clicking the worn piece again takes it off and sets -1.
        Click("SkinButton", 2);
        Assert.Contains("Skin_3: eb_002", Screen());
        Assert.Contains("\"m_Currnet\":1", ObscuredPrefs.GetString("m_SkinData_3"));
        Click("SkinButton", 2);
        Assert.DoesNotContain("Skin_3:", Screen());
        Assert.Equal(-1, Data().m_SkinData_List[3].m_Currnet);
        Click("Tag_14");
        Click("SkinButton", 1);
        Click("Tag_17");
        Click("SkinButton", 1);
        screen = Screen();
        // The base layers of slots 14 and 17 are worn from their own tabs with the button at index
        // 1.
        Assert.Contains("Skin_14: underwear", screen);
        Assert.Contains("Skin_17: b_001", screen);
    }

    [Fact]
    public void MirrorFlipsTheTabSlotAndHairBack()
    {
        Launch();
        Click("Tag_4");
        // Mirroring from the hair tab flips slot 4 and also the hair back in slot 18. The flip is
        // saved as Dir -1.
        Click("Mirror");
        string screen = Screen();
        Assert.Contains("Skin_4: h_001 flipped", screen);
        Assert.Contains("Skin_18: hb_001 flipped", screen);
        Assert.Contains("\"Dir\":-1", ObscuredPrefs.GetString("m_SkinData_18"));
        Click("Tag_3");
        Click("Mirror");
        screen = Screen();
        Assert.Contains("Skin_3: eb_001 flipped", screen);
        // Mirroring slot 3 leaves slot 4's earlier flip in place.
        Assert.Contains("Skin_4: h_001 flipped", screen);
        // A new piece shows as its own slot was saved: unflipped, whatever another slot holds.
        Click("Tag_2");
        Click("Mirror");
        Click("Tag_4");
        Click("SkinButton", 2);
        screen = Screen();
        // The newline after the name means no " flipped" follows it. The hair and its back must
        // show unflipped even though slot 4 was flipped earlier.
        Assert.Contains("Skin_4: h_003\n", screen);
        Assert.Contains("Skin_18: hb_003\n", screen);
    }

    [Fact]
    public void CleanAsksThenRemovesEverything()
    {
        Launch();
        Click("Clean");
        // Clean only asks. Answering No must leave the outfit as it was.
        Assert.Contains("Info: \"Removed clothing?\"", Screen());
        Click("No");
        Assert.Contains("Skin_3: eb_001", Screen());
        Click("Clean");
        Click("Yes");
        string screen = Screen();
        // After Yes, the worn pieces go and the dialog closes. The base layers in slots 14, 15 and
        // 17 stay.
        Assert.DoesNotContain("Skin_3:", screen);
        Assert.DoesNotContain("SysDialog", screen);
        Assert.Contains("Skin_14: underwear", screen);
        Assert.Contains("Skin_15: panties", screen);
        Assert.Contains("Skin_17: b_001", screen);
    }

    [Fact]
    public void PhotoModeHidesMenuAndBanner()
    {
        Launch();
        float y = Find<PlayerSkinControl>().transform.position.y;
        Click("Menu");
        // Half a second lets the menu and character finish moving.
        Engine.Run(0.5f);
        string screen = Screen();
        Assert.Contains("PhotoMask: photo_mask", screen);
        Assert.Contains("ReShowMenu: reshowmenu", screen);
        Assert.DoesNotContain("Menu: menu", screen);
        // The menu drops to y = -7.7 and the character to -0.67. On return, the menu must be back
        // at -4.9 and the character at its starting y.
        Assert.Equal(-7.7f, Find<SkinMenu>().transform.position.y, 3);
        Assert.Equal(-0.67f, Find<PlayerSkinControl>().transform.position.y, 3);
        Assert.Contains("(Unity banner hidden)", Output.ToString());
        // The captured text is cleared so the next check only sees the banner being shown again,
        // not the earlier log.
        Output.GetStringBuilder().Clear();
        Click("ReShowMenu");
        Engine.Run(0.5f);
        Assert.Contains("Menu: menu", Screen());
        Assert.Equal(-4.9f, Find<SkinMenu>().transform.position.y, 3);
        Assert.Equal(y, Find<PlayerSkinControl>().transform.position.y, 3);
        Assert.Contains("(Unity banner shown)", Output.ToString());
    }

    [Fact]
    public void MainTutorialRunsOnceToTheEnd()
    {
        Launch();
        // The second tap comes too soon after the first, and the welcome text must still be there.
        // Only after a 0.5 s wait does the third tap move on.
        Tap();
        Assert.Contains("Welcome!", Screen());
        Tap();
        Assert.Contains("Welcome!", Screen());
        Engine.Run(0.5f);
        Tap();
        Engine.Run(0.6f);
        Click("TutorialTag");
        Engine.Run(0.6f);
        Click("TutorialButton");
        // The tutorial's own tab and button wear piece 1 of slot 3, just as the menu does.
        Assert.Contains("Skin_3: eb_002", Screen());
        Engine.Run(0.6f);
        Tap();
        Engine.Run(0.6f);
        Tap();
        // Finishing saves Tutorial as 1. After a relaunch the tutorial must not appear again.
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
        Assert.DoesNotContain("Tutorial", Screen());
        Launch();
        Assert.DoesNotContain("Tutorial", Screen());
    }

    [Fact]
    public void SettingsToggleSoundAndOpenLinks()
    {
        Launch();
        Click("Setup");
        // An extra frame lets the settings panel finish opening before its buttons are read.
        Engine.Step();
        Assert.Contains("MusicOn: music_on", Screen());
        Click("Music");
        Click("Sound");
        string screen = Screen();
        Assert.Contains("MusicOff: music_off", screen);
        Assert.Contains("SoundOff: sound_off", screen);
        Assert.True(GameObject.Find("BGM").GetComponent<AudioSource>().mute);
        Assert.True(GameObject.Find("SE").GetComponent<AudioSource>().mute);
        Click("FB");
        Click("Game");
        Click("English");
        string output = Output.ToString();
        Assert.Contains("OpenURL: https://www.facebook.com/Evnevio", output);
        Assert.Contains("OpenURL: https://play.google.com/store/apps", output);
        // The button sound is still logged, marked as muted, because sound effects are now off.
        Assert.Contains("(sound 按鈕音, muted)", output);
        // After the relaunch, both mute states must come back from the save.
        Launch();
        Assert.True(GameObject.Find("BGM").GetComponent<AudioSource>().mute);
        Assert.Equal(1, PlayerPrefs.GetInt("SE_Status"));
    }

    [Fact]
    public void RemoveAdsIsDeclinedUnlessPaid()
    {
        // A stored Remove_Ads of 1 is not enough on its own. Without a paid receipt, launching
        // sets it back to 0.
        PlayerPrefs.SetInt("Remove_Ads", 1);
        Launch();
        // No receipt for the subscription: the ads come back.
        Assert.Equal(0, PlayerPrefs.GetInt("Remove_Ads"));
        Click("Setup");
        Engine.Step();
        Click("RemoveAds");
        // An unpaid purchase must fail and leave the flag at 0.
        Assert.Contains("OnPurchaseFailed", Output.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("Remove_Ads"));
        UnityPurchasing.SetPaidForTest(true);
        Click("RemoveAds");
        Assert.Equal(1, PlayerPrefs.GetInt("Remove_Ads"));
        // Once the purchase is paid, the flag is saved and the Admob banner destroyed. Asking for
        // a banner afterwards must show nothing.
        Assert.Contains("(Admob banner destroyed", Output.ToString());
        Output.GetStringBuilder().Clear();
        Find<AdsBannerControl>().ShowBanner();
        Assert.DoesNotContain("banner shown", Output.ToString());
    }

    [Fact]
    public void DonateThanksOnlyWhenPaidAndTopTierGivesRarePieces()
    {
        Launch();
        Click("Donate0");
        // An unpaid donation must open no dialog at all.
        Assert.DoesNotContain("SysDialog", Screen());
        UnityPurchasing.SetPaidForTest(true);
        Click("Donate0");
        Assert.Contains("Info: \"Thank you for your sponsorship\"", Screen());
        Click("OK");
        // The top tier adds rare pieces to slots 3, 4 and 21 and sets DonateKing. Its rare-dress
        // dialog follows only after the thank-you is closed.
        Click("Donate5");
        Assert.Contains(15, Data().m_SkinData_List[3].m_Library);
        Assert.Contains(32, Data().m_SkinData_List[4].m_Library);
        Assert.Contains(17, Data().m_SkinData_List[21].m_Library);
        Assert.Equal(1, PlayerPrefs.GetInt("DonateKing"));
        Click("OK");
        Assert.Contains("Info: \"You get a rare dress!!\"", Screen());
    }

    [Fact]
    public void SavedOutfitsStoreLoadAndDelete()
    {
        Launch();
        Click("Saves");
        Click("SaveOutfit");
        // Saving lists the outfit by part, with slot 3 showing eb_001.
        Assert.Contains("Part_3: eb_001", Screen());
        Click("Close");
        Assert.DoesNotContain("SaveOutfit", Screen());
        Click("Tag_3");
        // Wearing eb_002 before the relaunch means the load below has to change the outfit back.
        Click("SkinButton", 2);
        Launch();
        Click("Tag_3");
        Click("Saves");
        Assert.Contains("Part_3: eb_001", Screen());
        Click("Load");
        Click("Yes");
        string screen = Screen();
        Assert.Contains("Skin_3: eb_001", screen);
        // The menu shows the loaded outfit: its first tab, with the worn piece selected.
        SkinButton selected = Find<SkinMenu>().SkinButton_List.Single(b => b.gameObject.activeSelf && b.Select_Img.activeSelf);
        Assert.Equal(Data().m_SkinData_List[0].m_Currnet, selected.Index);
        Assert.DoesNotContain("SaveOutfit", screen);
        Assert.Equal(0, Data().m_SkinData_List[3].m_Currnet);
        Click("Saves");
        Click("Delete");
        Click("Yes");
        Assert.DoesNotContain("Part_3", Screen());
        // Deleting the only saved outfit leaves an empty JSON list in PlayerPrefs.
        Assert.Equal("[]", PlayerPrefs.GetString("SaveData_List"));
    }

    [Fact]
    public void MusicFadesToTheNewClipAndMissingClipsAreLogged()
    {
        Launch();
        Assert.Contains("(plays 主選單音樂)", Output.ToString());
        AudioSource music = GameObject.Find("BGM").GetComponent<AudioSource>();
        Find<BGMControl>().SetBGM("收成頁的音樂");
        // After 0.2 s the fade-out has started, so the volume is below 1. After a further 1.5 s,
        // the new clip plays at full volume and BGMControl has turned itself off.
        Engine.Run(0.2f);
        Assert.True(music.volume < 1);
        Engine.Run(1.5f);
        Assert.Equal("收成頁的音樂", music.clip.name);
        Assert.True(music.volume > 0.99f);
        Assert.False(Find<BGMControl>().enabled);
        Find<AudioControl>().PlayAudio("更衣");
        Find<AudioControl>().PlayAudio("missing");
        // A missing music name logs an error. After the fade, the music source is left with no
        // clip.
        Find<BGMControl>().SetBGM("missing");
        Engine.Run(1.5f);
        string output = Output.ToString();
        Assert.Contains("(sound 更衣)", output);
        Assert.Contains("找不到音效：missing", output);
        Assert.Contains("找不到背景音樂：missing", output);
        Assert.Null(music.clip);
    }
}
