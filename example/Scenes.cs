// The three scenes, built in code as the scene files would have held them: only the objects and
// references that the components use. Blank sprites stand in for the art.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.U2D;
using UnityEngine.UI;

/// <summary>
/// Register pairs each scene name with its builder method through Engine.AddScene; each builder
/// creates the scene's objects and sets the fields and click listeners its components read.
/// </summary>
public static class Scenes
{
    // Category of each of the 23 clothing slots, as LocalData and PlayerSkinControl hold it.
    static readonly int[] SkinType_Arr = { 0, 0, 0, 1, 2, 3, 4, 5, 6, 7, 8, 8, 9, 10, 11, 12, 13, 14, 15, 16, 16, 16, 17 };
    // How many pieces each category's art holds, and the sprite prefix ImageLibrary asks for.
    static readonly int[] Piece_Count = { 20, 16, 33, 5, 12, 41, 30, 5, 5, 5, 5, 60, 23, 5, 3, 33, 18, 5 };
    /// <summary>
    /// Piece_Count and Sprite_Prefix are aligned by category: category 1 has prefix "eb" and 16
    /// pieces, so LogoScene builds sprites eb_001 to eb_016 and icons icon_eb_001 to icon_eb_016.
    /// </summary>
    static readonly string[] Sprite_Prefix = { "a", "eb", "h", "g", "mm", "e", "m", "ea", "ha", "co", "n", "c", "p", "s", "b", "hb", "bk", "bg" };

    /// <summary>
    /// Program calls this before loading "Logo", the first of these names it uses.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Logo", LogoScene);
        Engine.AddScene("Main", MainScene);
        Engine.AddScene("Play", PlayScene);
    }

    #region[Helpers]
    /// <summary>
    /// Sets the parent first and the active state last; with no parent the object stays at the
    /// scene root.
    /// </summary>
    static GameObject Obj(string _Name, GameObject _Parent = null, bool _Active = true)
    {
        GameObject obj = new GameObject(_Name);
        if (_Parent != null)
        {
            obj.transform.SetParent(_Parent.transform);
        }
        obj.SetActive(_Active);
        return obj;
    }

    /// <summary>
    /// A null _Sprite leaves the Image without a sprite; otherwise a new Sprite is named after the
    /// string, such as "dialog".
    /// </summary>
    static Image Img(string _Name, GameObject _Parent = null, string _Sprite = null, bool _Active = true)
    {
        Image img = Obj(_Name, _Parent, _Active).AddComponent<Image>();
        img.sprite = _Sprite == null ? null : new Sprite(_Sprite);
        return img;
    }

    static Text Txt(string _Name, GameObject _Parent, string _Text = "", bool _Active = true)
    {
        Text txt = Obj(_Name, _Parent, _Active).AddComponent<Text>();
        txt.text = _Text;
        return txt;
    }

    /// <summary>
    /// The sprite name is the button name lowercased, so "SaveOutfit" asks for "saveoutfit";
    /// listeners are added in the order given, and a button made with none, like GetSkinButton or
    /// Buff, gets its listener from the caller afterwards.
    /// </summary>
    static Button Btn(string _Name, GameObject _Parent, params UnityAction[] _Clicks)
    {
        Button btn = Img(_Name, _Parent, _Name.ToLower()).gameObject.AddComponent<Button>();
        foreach (UnityAction click in _Clicks)
        {
            btn.onClick.AddListener(click);
        }
        return btn;
    }

    /// <summary>
    /// Each scene builds its own camera at z = -10, with fix_camera's camera field pointing at the
    /// Camera on the same object.
    /// </summary>
    static GameObject MainCamera()
    {
        GameObject obj = Obj("Main Camera");
        obj.transform.position = new Vector3(0, 0, -10);
        fix_camera fix = obj.AddComponent<fix_camera>();
        fix.camera = obj.AddComponent<Camera>();
        return obj;
    }

    /// <summary>
    /// The dialog root is created inactive; Yes, No and OK each get a child Text named Label, and
    /// Info is a direct child of the dialog.
    /// </summary>
    static SysDialog Dialog()
    {
        SysDialog dialog = Img("SysDialog", null, "dialog", false).gameObject.AddComponent<SysDialog>();
        dialog.Yes_btn = Btn("Yes", dialog.gameObject);
        dialog.No_btn = Btn("No", dialog.gameObject);
        dialog.OK_btn = Btn("OK", dialog.gameObject);
        foreach (Button btn in new[] { dialog.Yes_btn, dialog.No_btn, dialog.OK_btn })
        {
            Txt("Label", btn.gameObject);
        }
        dialog.Info_txt = Txt("Info", dialog.gameObject);
        return dialog;
    }

    /// <summary>
    /// Is_Action is true exactly when an object is given, and Obj holds that object, or null for a
    /// step with none.
    /// </summary>
    static TutorialData Step(string _Info, GameObject _Action = null)
    {
        return new TutorialData { Info_str = _Info, Is_Action = _Action != null, Obj = _Action };
    }

    /// <summary>
    /// The mask Image is active while its TutorialBox child starts inactive; Txt sits under the
    /// box, and OverIndex is 1 from MainScene and 2 from PlayScene.
    /// </summary>
    static TutorialDialog Tutorial(int _OverIndex)
    {
        TutorialDialog tutorial = Img("Tutorial", null, "tutorial_mask").gameObject.AddComponent<TutorialDialog>();
        tutorial.OverIndex = _OverIndex;
        tutorial.Dialog_obj = Img("TutorialBox", tutorial.gameObject, "tutorial_box", false).gameObject;
        tutorial.Txt = Txt("TutorialText", tutorial.Dialog_obj);
        return tutorial;
    }

    /// <summary>
    /// The effect is added disabled, so it stays off until something enables it; SceneName is
    /// "Play" in MainScene and "Main" in PlayScene.
    /// </summary>
    static SceneFadeEffect Fade(string _SceneName)
    {
        SceneFadeEffect fade = Img("Fade").gameObject.AddComponent<SceneFadeEffect>();
        fade.SceneName = _SceneName;
        fade.enabled = false;
        return fade;
    }
    #endregion

    #region[Logo]
    /// <summary>
    /// Everything but the logo and camera hangs under one Singleton object, whose SingletonObject
    /// component receives ImageLibrary and LocalData in that order.
    /// </summary>
    static void LogoScene()
    {
        GameObject singleton = Obj("Singleton");
        SingletonObject singleton_Object = singleton.AddComponent<SingletonObject>();

        ImageLibrary image_Library = Obj("ImageLibrary", singleton).AddComponent<ImageLibrary>();
        // Called before the loop below, which counts SkinData_List and reads SkinType_Name_Arr at
        // the same index; the loop also indexes the 18-entry Sprite_Prefix and Piece_Count with
        // that i.
        image_Library.SetSkinData();
        for (int i = 0; i < image_Library.SkinData_List.Count; i++)
        {
            string name = image_Library.SkinType_Name_Arr[i];
            // For i = 0 the prefix "a" with 20 pieces gives sprites a_001 to a_020, and the icon
            // atlas, named "icon_" plus the type name, holds icon_a_001 to icon_a_020.
            image_Library.SkinData_List[i].Skin_Library = new SpriteAtlas(name, Art(Sprite_Prefix[i] + "_", Piece_Count[i]));
            image_Library.SkinData_List[i].Icon_Library = new SpriteAtlas("icon_" + name, Art("icon_" + Sprite_Prefix[i] + "_", Piece_Count[i]));
        }
        image_Library.underwear = new Sprite("underwear");
        image_Library.panties = new Sprite("panties");

        LocalData local_Data = Obj("LocalData", singleton).AddComponent<LocalData>();
        // LocalData is handed the same ImageLibrary instance created above.
        local_Data.Image_Library = image_Library;
        singleton_Object.SingLeton_List.Add(image_Library);
        singleton_Object.SingLeton_List.Add(local_Data);

        GameObject bgm = Obj("BGM", singleton);
        // The music source holds the main-menu clip and plays on awake, as in the scene file.
        AudioSource bgm_Source = bgm.AddComponent<AudioSource>();
        // Resources.Load returns null when nothing is found under this path, which would leave the
        // source with no clip.
        bgm_Source.clip = Resources.Load<AudioClip>("Audio/BGM/主選單音樂");
        bgm_Source.Play();
        bgm.AddComponent<BGMControl>();
        // The SE object carries its own AudioSource for AudioControl, separate from the music
        // source.
        GameObject se = Obj("SE", singleton);
        se.AddComponent<AudioSource>();
        se.AddComponent<AudioControl>();

        Purchaser purchaser = Obj("Purchaser", singleton).AddComponent<Purchaser>();
        // Six product ids, donate_0 to donate_5, matching the six Donate buttons MainScene builds
        // with indexes 0 to 5.
        purchaser.kProductIDNonConsumable_Arr = Enumerable.Range(0, 6).Select(i => "donate_" + i).ToArray();

        GameObject ads = Obj("Ads", singleton);
        AdsControl ads_Control = ads.AddComponent<AdsControl>();
        AdsBannerControl banner_Control = ads.AddComponent<AdsBannerControl>();
        ads_Control.AdsBanner_Control = banner_Control;
        // AdsBannerControl calls every banner in this array on show and hide, so order here does
        // not pick one over the other.
        banner_Control.Banner_Arr = new Banner_AdClass[] { Ad<AdmobBannerManager>(ads, "AdmobBanner"), Ad<UnityBannerManager>(ads, "UnityBanner") };
        // GetReadyAds walks this array from the start, so the first entry that reports ready takes
        // each show; a later entry plays only when all before it are not ready.
        ads.AddComponent<AdsVideoControl>().Video_Arr = new Video_AdClass[]
        {
            Ad<AdmobVideoManager>(ads, "AdmobVideo"), Ad<UnityVideoManager>(ads, "UnityVideo"), Ad<MobPowerVideoManager>(ads, "MobPowerVideo")
        };
        // With a single interstitial manager, a show is skipped with a log line whenever that one
        // is not ready.
        ads.AddComponent<AdsInterstitialControl>().Interstitial_Arr = new Interstitial_AdClass[] { Ad<AdmobIntersititialManager>(ads, "AdmobInterstitial") };
        Ad<MobPowerAppWallManager>(ads, "MobPowerAppWall");
        Obj("MobPower", ads).AddComponent<MobPowerManager>();
        // MobPowerAdsIdManager.Start passes AppId to MobPower.init, and its
        // onSDKInitSuccessed_Event later looks up the MobPowerVideoManager created above to call
        // Init.
        Obj("MobPowerAdsId", ads).AddComponent<MobPowerAdsIdManager>().AppId = "mobpower-app";

        GameObject logo = Obj("Logo");
        // LogoControl's mask is an Image added to the Logo object itself.
        logo.AddComponent<LogoControl>().MaskImage = logo.AddComponent<Image>();
        MainCamera();
    }

    /// <summary>
    /// Numbers run from 1 and are padded to three digits: Art("h_", 33) gives h_001 to h_033; a
    /// count of 0 gives an empty array.
    /// </summary>
    static Sprite[] Art(string _Prefix, int _Count)
    {
        return Enumerable.Range(1, _Count).Select(i => new Sprite(_Prefix + i.ToString("000"))).ToArray();
    }

    /// <summary>
    /// Each manager's AdsId is its object name lowercased, so "UnityVideo" gets "unityvideo".
    /// </summary>
    static T Ad<T>(GameObject _Ads, string _Name) where T : AdsClass, new()
    {
        T ad = Obj(_Name, _Ads).AddComponent<T>();
        ad.AdsId = _Name.ToLower();
        return ad;
    }
    #endregion

    #region[Main]
    static void MainScene()
    {
        MainCamera();
        SysDialog dialog = Dialog();

        PlayerSkinControl playerSkin_Control = Obj("PlayerSkin").AddComponent<PlayerSkinControl>();
        // Where PlayerSkinControl's slide opens to.
        playerSkin_Control.transform.position = new Vector3(0, 0.63f, 0);
        playerSkin_Control.underwear = new Sprite("underwear");
        playerSkin_Control.panties = new Sprite("panties");
        // Skin_Arr is indexed by slot, 0 to 22, and each slot's child Skin_i gets a PlayerSkin
        // whose Type is that slot's category and whose Skin is its own SpriteRenderer.
        playerSkin_Control.Skin_Arr = new PlayerSkin[SkinType_Arr.Length];
        for (int i = 0; i < SkinType_Arr.Length; i++)
        {
            GameObject part = Obj("Skin_" + i, playerSkin_Control.gameObject);
            PlayerSkin skin = part.AddComponent<PlayerSkin>();
            skin.Type = SkinType_Arr[i];
            skin.Skin = part.AddComponent<SpriteRenderer>();
            playerSkin_Control.Skin_Arr[i] = skin;
        }

        SkinMenu skin_Menu = Obj("SkinMenu").AddComponent<SkinMenu>();
        // The menu starts at the same position as OpenTarget, (0, -4.9, -9), with CloseTarget 2.8
        // units lower at y = -7.7.
        skin_Menu.transform.position = new Vector3(0, -4.9f, -9);
        skin_Menu.Sys_Dialog = dialog;
        skin_Menu.Null_Icon = new Sprite("null_icon");
        skin_Menu.OpenTarget = Obj("OpenTarget");
        skin_Menu.OpenTarget.transform.position = new Vector3(0, -4.9f, -9);
        skin_Menu.CloseTarget = Obj("CloseTarget");
        skin_Menu.CloseTarget.transform.position = new Vector3(0, -7.7f, -9);
        // The loop makes 22 tabs, one per slot except 18; slots 10 and 11 get separate tabs
        // sharing category 8, and slots 19 to 21 get three tabs of category 16.
        for (int i = 0; i < SkinType_Arr.Length; i++)
        {
            // Hair (slot 4) also dresses the hair back (slot 18), which has no tab of its own.
            if (i == 18)
            {
                continue;
            }
            // The label is the SkinList member name of the category, so the slot 3 tab, category
            // 1, shows the same name as the tutorial tab below.
            SkinTag tag = Txt("Tag_" + i, skin_Menu.gameObject, ((SkinList)SkinType_Arr[i]).ToString()).gameObject.AddComponent<SkinTag>();
            tag.gameObject.AddComponent<Toggle>();
            tag.Type = SkinType_Arr[i];
            // Only tab 4 lists two slots; every other tab lists just its own slot index.
            tag.PlayerSkin_Index = i == 4 ? new[] { 4, 18 } : new[] { i };
            tag.New_Tag = Img("New", tag.gameObject, "new").gameObject;
            skin_Menu.SkinTag_List.Add(tag);
        }
        // SkinButtonGroup, where the menu's buttons go, is a child of the scroll view's object.
        skin_Menu.Scroll_Rect = Obj("Scroll", skin_Menu.gameObject).AddComponent<ScrollRect>();
        skin_Menu.SkinButtonGroup = Obj("ButtonGroup", skin_Menu.Scroll_Rect.gameObject).transform;
        // The button template is built as a live object, its Click listener added, and then handed
        // to Engine.Prefab as SkinButton_Prefab.
        SkinButton skin_Button = Img("SkinButton").gameObject.AddComponent<SkinButton>();
        skin_Button.Img = skin_Button.GetComponent<Image>();
        skin_Button.Btn = skin_Button.gameObject.AddComponent<Button>();
        skin_Button.Btn.onClick.AddListener(skin_Button.Click);
        skin_Button.NewTag = Img("New", skin_Button.gameObject, "new").gameObject;
        skin_Button.Select_Img = Img("Select", skin_Button.gameObject, "select").gameObject;
        skin_Menu.SkinButton_Prefab = Engine.Prefab(skin_Button.gameObject);

        SceneControl scene_Control = Obj("SceneControl").AddComponent<SceneControl>();
        // Both pages start inactive; their ShowPage methods are wired to the Setup and Saves
        // buttons below.
        SetupPage setup_Page = Img("SetupPage", null, "setup_page", false).gameObject.AddComponent<SetupPage>();
        SavePage save_Page = Img("SavePage", null, "save_page", false).gameObject.AddComponent<SavePage>();

        skin_Menu.PhotoMask = Img("PhotoMask", null, "photo_mask", false).gameObject;
        // These six buttons sit at the root; Menu and ReShowMenu both call ChangeMenuStatus, and
        // Play asks SceneControl for "Play", the same scene its fade effect names.
        skin_Menu.Photo_Hide_Arr = new[]
        {
            Btn("Menu", null, skin_Menu.ChangeMenuStatus).gameObject,
            Btn("Clean", null, skin_Menu.CleanDialog).gameObject,
            Btn("Mirror", null, playerSkin_Control.SetMirror).gameObject,
            Btn("Play", null, () => scene_Control.SceneChange("Play")).gameObject,
            Btn("Setup", null, setup_Page.ShowPage).gameObject,
            Btn("Saves", null, save_Page.ShowPage).gameObject
        };
        skin_Menu.ReShowMenu_Button = Btn("ReShowMenu", null, skin_Menu.ChangeMenuStatus).gameObject;

        // Music and Sound each carry an on image and an off image as children, which SetupPage
        // holds separately.
        GameObject music = Btn("Music", setup_Page.gameObject, setup_Page.ChangeBGM_Status).gameObject;
        setup_Page.BGM_OpenImage = Img("MusicOn", music, "music_on").gameObject;
        setup_Page.BGM_CloseImage = Img("MusicOff", music, "music_off").gameObject;
        GameObject sound = Btn("Sound", setup_Page.gameObject, setup_Page.ChangeSE_Status).gameObject;
        setup_Page.SE_OpenImage = Img("SoundOn", sound, "sound_on").gameObject;
        setup_Page.SE_CloseImage = Img("SoundOff", sound, "sound_off").gameObject;
        // Link_Arr has one entry, so the index 0 passed by the Game button is its only valid
        // index.
        setup_Page.Link_Arr = new[] { "https://play.google.com/store/apps" };
        Btn("RemoveAds", setup_Page.gameObject, setup_Page.ClickRemoveAds);
        Btn("FB", setup_Page.gameObject, setup_Page.LinkToFB);
        Btn("Game", setup_Page.gameObject, () => setup_Page.LinkToGame(0));
        Btn("Chinese", setup_Page.gameObject, setup_Page.SetChinese);
        Btn("English", setup_Page.gameObject, setup_Page.SetEnglish);
        Btn("Close", setup_Page.gameObject, setup_Page.HidePage);

        DonatePage donate_Page = Obj("DonatePage").AddComponent<DonatePage>();
        donate_Page.Sys_Dialog = dialog;
        for (int i = 0; i < 6; i++)
        {
            // The lambdas capture a variable; without this per-pass copy they would all share the
            // loop's i, which reads 6 once the loop ends.
            int index = i;
            Btn("Donate" + i, donate_Page.gameObject, () => donate_Page.Donate_IAP(index));
        }

        // The save page shares the scene's one SysDialog with the skin menu and the donate page.
        save_Page.Sys_Dialog = dialog;
        save_Page.Group = Obj("SaveGroup", save_Page.gameObject).transform;
        Btn("SaveOutfit", save_Page.gameObject, save_Page.SaveOutfit);
        // Close only deactivates the page; the next ShowPage reactivates it and, having loaded
        // once, does not build the slots again.
        Btn("Close", save_Page.gameObject, () => save_Page.gameObject.SetActive(false));
        SaveDataObj save_Obj = Obj("SaveDataObj").AddComponent<SaveDataObj>();
        save_Obj.Cube = new Sprite("cube");
        save_Obj.Group = Obj("Group", save_Obj.gameObject).transform;
        // The template's 23 part Images are indexed by slot, as PlayerSkinControl.Skin_Arr is, and
        // hang under its Group.
        save_Obj.Skin_Arr = Enumerable.Range(0, SkinType_Arr.Length).Select(i => Img("Part_" + i, save_Obj.Group.gameObject)).ToArray();
        // Load and Delete are wired on the template, before SavePage copies it in SpawnSaveDataObj
        // and calls Init and SetData on each copy.
        Btn("Load", save_Obj.gameObject, save_Obj.ApplySkin);
        Btn("Delete", save_Obj.gameObject, save_Obj.Remove);
        save_Page.SaveDataObj_Prefab = Engine.Prefab(save_Obj.gameObject);

        TutorialDialog tutorial = Tutorial(1);
        TutorialSkinTag tutorial_Tag = Txt("TutorialTag", tutorial.gameObject, "眉毛", false).gameObject.AddComponent<TutorialSkinTag>();
        // Category 1 is the value SkinType_Arr holds for slot 3, so this tab matches the menu's
        // own slot 3 tab.
        tutorial_Tag.Type = (int)SkinList.眉毛;
        tutorial_Tag.PlayerSkin_Index = new[] { 3 };
        tutorial_Tag.New_Tag = Img("New", tutorial_Tag.gameObject, "new").gameObject;
        Button tutorial_Btn = Btn("TutorialButton", tutorial.gameObject);
        // Hidden at first; its sprite, icon_eb_002, follows the naming Art gives the second icon
        // of category 1.
        tutorial_Btn.gameObject.SetActive(false);
        TutorialSkinButton tutorial_Skin = tutorial_Btn.gameObject.AddComponent<TutorialSkinButton>();
        tutorial_Skin.Img = tutorial_Btn.image;
        tutorial_Skin.Btn = tutorial_Btn;
        tutorial_Skin.m_Sprite = new Sprite("icon_eb_002");
        tutorial_Skin.NewTag = Img("New", tutorial_Btn.gameObject, "new").gameObject;
        tutorial_Skin.Select_Img = Img("Select", tutorial_Btn.gameObject, "select").gameObject;
        // Click is added before Next, so a press applies the piece and then moves the tutorial on.
        tutorial_Btn.onClick.AddListener(tutorial_Skin.Click);
        tutorial_Btn.onClick.AddListener(tutorial.Next);
        // Four steps; only the second and third have objects, the tab and the button, so only they
        // have Is_Action true.
        tutorial.Tutorial_Data = new[]
        {
            Step("Welcome! Dress her up with the clothes you own.^Tap to go on."),
            Step("Open the eyebrow tab.", tutorial_Tag.gameObject),
            Step("Pick a pair of eyebrows.", tutorial_Btn.gameObject),
            Step("Win more clothes by opening boxes in Play.^Tap to finish.")
        };

        // Main's SceneControl gets no Sys_Dialog, unlike Play's below.
        scene_Control.SceneFade_Effect = Fade("Play");
    }
    #endregion

    #region[Play]
    static void PlayScene()
    {
        MainCamera();
        SysDialog dialog = Dialog();

        GameObject box = Img("Box", null, "box").gameObject;
        BoxControl box_Control = box.AddComponent<BoxControl>();
        box_Control.Sys_Dialog = dialog;
        box_Control.Anim = box.AddComponent<Animator>();
        box_Control.HP_txt = Txt("HP", box);
        box_Control.HP_Slider = Obj("HPSlider", box).AddComponent<Slider>();
        // The open effect and the over-lock mask start inactive under the box.
        box_Control.OpenEffect = Img("OpenEffect", box, "open_effect", false).gameObject;
        box_Control.OverLockMask = Img("OverLockMask", box, "over_lock_mask", false).gameObject;

        // GetSkinButton goes on the object Btn made, which already has a Button, so Get is added
        // to that Button's listeners; the whole button starts hidden.
        box_Control.GetSkin_Button = Btn("GetSkinButton", null).gameObject.AddComponent<GetSkinButton>();
        GetSkinButton getSkin_Button = box_Control.GetSkin_Button;
        getSkin_Button.GetComponent<Button>().onClick.AddListener(getSkin_Button.Get);
        getSkin_Button.Box_Control = box_Control;
        getSkin_Button.Mask = Img("Mask", getSkin_Button.gameObject, "buff_mask").gameObject;
        getSkin_Button.Timer_Txt = Txt("Timer", getSkin_Button.gameObject);
        getSkin_Button.gameObject.SetActive(false);

        // The item icon starts inactive, with Start_Pos and End_Pos two units apart on y at z =
        // -1.
        GameObject item = Obj("ItemIcon", null, false);
        box_Control.Item_Icon = item.AddComponent<ItemIcon>();
        box_Control.Item_Icon.Img = item.AddComponent<SpriteRenderer>();
        box_Control.Item_Icon.Start_Pos = new Vector3(0, 0, -1);
        box_Control.Item_Icon.End_Pos = new Vector3(0, 2, -1);

        // The box data is read from Data/BoxData.json beside the running program while the scene
        // is built; File.ReadAllText throws if the file is missing, stopping the build.
        Obj("BoxData").AddComponent<BoxDataControl>().Json_txt = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "BoxData.json")));

        Progress progress = Img("Progress", null, "progress").gameObject.AddComponent<Progress>();
        progress.Progress_Img = progress.GetComponent<Image>();
        progress.value_txt = Txt("Value", progress.gameObject);

        box_Control.ClickEffect_Control = Obj("ClickEffect").AddComponent<ClickEffectControl>();
        GameObject effect = Obj("ClickEffectObj");
        effect.AddComponent<ClickEffectObj>();
        effect.AddComponent<SpriteRenderer>().sprite = new Sprite("click_effect");
        // The effect template is a root object handed to Engine.Prefab; BoxControl holds
        // ClickEffectControl directly.
        box_Control.ClickEffect_Control.Effect_Prefab = Engine.Prefab(effect);

        DemageDisplayControl damage_Control = Obj("Damage").AddComponent<DemageDisplayControl>();
        DeamgeDisplayObj damage = Obj("DamageText").AddComponent<DeamgeDisplayObj>();
        // Txt is a TextMesh on the object itself and Cirt a child sprite showing "crit"; the whole
        // object becomes the damage prefab.
        damage.Txt = damage.gameObject.AddComponent<TextMesh>();
        damage.Cirt = Obj("Crit", damage.gameObject).AddComponent<SpriteRenderer>();
        damage.Cirt.sprite = new Sprite("crit");
        damage_Control.DeamgeDisplay_Prefab = Engine.Prefab(damage.gameObject);

        TempSkinLibraryControl recent = Obj("Recent").AddComponent<TempSkinLibraryControl>();
        // RecentList's transform is the Target, and the TempIcon template, with Img pointing at
        // its own Image, is the Prefab.
        recent.Target = Obj("RecentList", recent.gameObject).transform;
        TempIcon temp_Icon = Img("TempIcon").gameObject.AddComponent<TempIcon>();
        temp_Icon.Img = temp_Icon.GetComponent<Image>();
        recent.Prefab = Engine.Prefab(temp_Icon.gameObject);

        Button buff_Btn = Btn("Buff", null);
        BuffItemControl buff = buff_Btn.gameObject.AddComponent<BuffItemControl>();
        buff_Btn.onClick.AddListener(buff.ShowDialog);
        buff.BuffItme_Btn = buff_Btn;
        buff.Sys_Dialog = dialog;
        // The buff timer text starts hidden, while the item count text is active.
        buff.BuffTimer_Txt = Txt("BuffTimer", buff_Btn.gameObject, "", false);
        buff.BuffTimer_Obj = buff.BuffTimer_Txt.gameObject;
        buff.ItemNum_txt = Txt("ItemNum", buff_Btn.gameObject);

        Button auto_Btn = Btn("Auto", null);
        AutoAttack auto = auto_Btn.gameObject.AddComponent<AutoAttack>();
        auto_Btn.onClick.AddListener(auto.ShowDialog);
        // AutoAttack is added disabled; its fields are still set here while it is off.
        auto.enabled = false;
        auto.Auto_Btn = auto_Btn;
        auto.Box_Control = box_Control;
        auto.Sys_Dialog = dialog;
        // Its Start runs only once it is enabled, so the scene hands it the ad control.
        auto.AdsVideo_Control = UnityEngine.Object.FindObjectOfType<AdsVideoControl>();
        auto.Timer_txt = Txt("AutoTimer", auto_Btn.gameObject, "", false);
        auto.Timer_Obj = auto.Timer_txt.gameObject;

        BonusControl bonus = Obj("Bonus").AddComponent<BonusControl>();
        bonus.Sys_Dialog = dialog;
        GameObject npc = Img("NPC", null, "npc").gameObject;
        bonus.Npc = npc.AddComponent<Button>();
        bonus.BonusNPC_Control = npc.AddComponent<BonusNPCControl>();
        bonus.BonusNPC_Control.Bonus_Control = bonus;
        // The NPC object carries the clickable Button, BonusNPCControl and AutoRotate together,
        // and BonusControl and BonusNPCControl point at each other.
        bonus.BonusNPC_Control.Auto_Rotate = npc.AddComponent<AutoRotate>();

        TutorialDialog tutorial = Tutorial(2);
        // Two steps with no objects, so both have Is_Action false.
        tutorial.Tutorial_Data = new[]
        {
            Step("Tap the box to break it open and win a piece of clothing!"),
            Step("Potions and videos make your taps stronger.^Tap to start.")
        };

        SceneControl scene_Control = Obj("SceneControl").AddComponent<SceneControl>();
        // Back calls ChangeSceneChack, and this SceneControl, unlike Main's, holds the SysDialog.
        scene_Control.Sys_Dialog = dialog;
        Btn("Back", null, scene_Control.ChangeSceneChack);
        scene_Control.SceneFade_Effect = Fade("Main");
    }
    #endregion
}
