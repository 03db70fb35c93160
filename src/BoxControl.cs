/*
 * Runs the tap-to-open box. Each mouse press while it is closed spawns a click effect and calls
 * Hit, which lowers CurHP, saves it to PlayerPrefs and calls Open at zero. Open draws an outfit
 * from LocalData and shows GetSkinButton, whose countdown then calls Close to restore a
 * full-health box. When LocalData has no outfit types left, the box enters a finished state
 * instead, where taps only play a reaction animation and sound. AutoAttack drives it through Hit,
 * and BuffItemControl through SetBuff.
 */
using UnityEngine.UI;
using UnityEngine;

public class BoxControl : MonoBehaviour
{
    //本地數據控制
    public LocalData Local_Data;
    //數據控制器
    public BoxDataControl BoxData_Control;
    //圖片庫
    public ImageLibrary Image_Library;

    //確認是否開啟，開啟為真
    private bool IsOpen;
    //確認是否已經破壞
    private bool IsDie;

    //動畫
    public Animator Anim;
    //領取按鈕
    public GetSkinButton GetSkin_Button;

    //增益效果
    private bool IsBuff;

    //顯示獲得服裝
    public ItemIcon Item_Icon;

    //生命值文字
    public Text HP_txt;
    //生命值當前等級
    public int Lv = 1;
    //生命值當前最大值    
    public int MaxHP = 50;
    //生命值當前數值
    public int CurHP = 50;
    //生命值Slider
    public Slider HP_Slider;

    public ClickEffectControl ClickEffect_Control;
    public DemageDisplayControl DemageDisplay_Control;
    private AudioControl SE;
    public SysDialog Sys_Dialog;
    private TempSkinLibraryControl TempSkinLibrary_Control;
    private int Die_Index;

    private int Damage;

    // 進度控制器
    private Progress m_Progress;

    public GameObject OpenEffect, OverLockMask;
    #region[Unity]
    private void Start()
    {
        Local_Data = FindObjectOfType<LocalData>();
        Image_Library = FindObjectOfType<ImageLibrary>();
        SE = FindObjectOfType<AudioControl>();

        BoxData_Control = FindObjectOfType<BoxDataControl>();
        m_Progress = FindObjectOfType<Progress>();
        DemageDisplay_Control = FindObjectOfType<DemageDisplayControl>();
        TempSkinLibrary_Control = FindObjectOfType<TempSkinLibraryControl>();

        // An empty Type_List at start sends the box straight to the finished state, without the
        // dialog that Open shows.
        if (Local_Data.Type_List.Count == 0)
        {
            IsOpen = true;
            IsDie = true;
            Anim.SetTrigger("Die");
            HP_Slider.gameObject.SetActive(false);
            OverLockMask.SetActive(true);
        }
        else
        {
            IsDie = false;
            GetCurHP();
        }

        Die_Index = 0;
        IsBuff = false;
    }
    private void Update()
    {
        if (IsOpen)
        {
            if (IsDie)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    Anim.SetTrigger("Die_Hit");
                    // Die_Index cycles 0, 1, 2 and is shared with Open, so the "over" and "open"
                    // sounds advance one common counter.
                    SE.PlayAudio("over" + Die_Index);
                    Die_Index++;
                    Die_Index = Die_Index >= 3 ? 0 : Die_Index;
                }
            }   
        }
        else
        {
            //生成點擊特效

            if (Input.GetMouseButtonDown(0))
            {
                // The effect and the hit are placed at z -0.25, replacing the depth that
                // ScreenToWorldPoint derived.
                Vector3 _Pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Vector3 T_Pos = new Vector3(_Pos.x, _Pos.y, -0.25f);
                ClickEffect_Control.GetEffect(T_Pos);
                Hit(T_Pos);
            }
        }
    }
    #endregion

    #region[點擊]
    public void Hit(Vector3 _Pos)
    {
        // This guard matters for AutoAttack, which calls Hit on its own timer even while the box
        // is open or finished.
        if (IsOpen)
        {
            return;
        }
        Damage = 1;

        if (IsBuff)
        {
            // Damage is 1 per tap, or 3 while the buff is on. For example, a buffed hit takes 50
            // HP to 47 and the slider to 0.94.
            Damage = 3;
        }

        if (Damage > 3)
        {
            Application.Quit();
            return;
        }
        CurHP -= Damage;

        DemageDisplay_Control.SpawnDeamgeDisplay(Damage, IsBuff);

        HP_txt.text = string.Empty + CurHP + "/" + MaxHP;
        HP_Slider.value = (float)CurHP / MaxHP;
        Anim.SetTrigger("Hit");
        // A buffed hit plays "Crit". Otherwise the tap height picks the clip, so AutoAttack's y of
        // 0 gives "點擊1" and its y of -1 gives "點擊2".
        if (IsBuff)
        {
            SE.PlayAudio("Crit");
        }
        else if (_Pos.y > -0.6f)
        {
            SE.PlayAudio("點擊1");
        }
        else
        {
            SE.PlayAudio("點擊2");
        }

        // Saving after every hit lets GetCurHP resume the same HP on the next load.
        PlayerPrefs.SetInt("CurHP", CurHP);
        if (CurHP <= 0)
        {
            Open();
        }
    }
    public void GetCurHP()
    {
        MaxHP = 50;
        // A stored value of 0 or below, including a missing key or a box just emptied, restarts at
        // full health; MaxHP here is fixed at 50.
        CurHP = PlayerPrefs.GetInt("CurHP");
        if (CurHP <= 0)
        {
            CurHP = MaxHP;
        }
        HP_Slider.value = (float)CurHP / MaxHP;
        HP_Slider.gameObject.SetActive(true);
        HP_txt.text = string.Empty + CurHP + "/" + MaxHP;
    }
    #endregion

    #region[開啟]
    public void Open()
    {
        // With no outfit types left, reaching zero HP shows the collected-everything dialog and
        // the finished state instead of a reward.
        if (Local_Data.Type_List.Count == 0)
        {

            Anim.SetTrigger("Die");
            HP_Slider.gameObject.SetActive(false);

            Sys_Dialog.SetDialog("當前服裝已經收集完畢，請期待下次改版", "OK");
            OverLockMask.SetActive(true);
            IsOpen = true;
            IsDie = true;
        }
        else
        {
            // GetSkin fills Item_Icon before the open animation and the claim button are shown.
            GetSkin();
            //設置開啟狀態
            IsOpen = true;
            //開啟播放動畫
            Anim.SetTrigger("Open");
            //設置領取獎勵的按鈕
            GetSkin_Button.Show(IsBuff);
            //血量條隱藏
            HP_Slider.gameObject.SetActive(false);
            //播放開啟的特效
            OpenEffect.SetActive(true);
            SE.PlayAudio("open" + Die_Index);
            Die_Index++;
            Die_Index = Die_Index >= 3 ? 0 : Die_Index;
        }


        //紀錄當前已經開啟寶箱
        Local_Data.CurValue++;
        //啟動喚醒進度頁面
        m_Progress.Show();
    }
    #endregion

    #region[關閉]

    /// <summary>
    /// Reached from GetSkinButton.Get. With no outfits left, IsOpen stays true, IsDie is set and the
    /// box remains finished.
    /// </summary>
    public void Close()
    {
        if (Local_Data.Type_List.Count == 0)
        {
            Anim.SetTrigger("Die");
            HP_Slider.gameObject.SetActive(false);
            Sys_Dialog.SetDialog("當前服裝已經收集完畢，請期待下次改版", "OK");
            OverLockMask.SetActive(true);
            IsDie = true;
        }
        else
        {
            //恢復寶箱關閉狀態
            IsOpen = false;

            //寶箱動畫播放關閉
            Anim.SetTrigger("Idle");

            //取回血量條
            GetCurHP();
        }
        //隱藏獲取獎勵按鈕
        GetSkin_Button.Hide();

        //點擊獲取服裝按鈕的時候會呼叫銷毀
        Item_Icon.Hide();

        //隱藏寶箱開啟效果
        OpenEffect.SetActive(false);
    }
    #endregion

    #region[血量與獎勵]
    public void GetSkin()
    {
        //1:從本地數據庫中抽取服裝給玩家
        //其中抽取方式可以依照先前處理好的比例來抽取
        string _Value = Local_Data.RandomGetSkin(); // < 01_09 >
        // The drawn value has the form "01_09": the part before the underscore is the outfit type
        // and the part after it is the item, so the example gives type 1 and item 9. int.Parse
        // throws if either part is not numeric.
        string[] T_Value = _Value.Split('_');
        int T_TypeIndex = int.Parse(T_Value[0]);
        int T_ItemIndex = int.Parse(T_Value[1]);
        //2:配置服裝顯示
        //依照抽取服裝的種類和索引來找出相對應的服裝，並且顯示至獲取按鈕上
        Sprite Skin = Image_Library.GetSkinIcon(T_TypeIndex, T_ItemIndex);
        SetItem_Icon(Skin);

        TempSkinLibrary_Control.AddTempSkin(Skin);
    }
    /// <summary>
    /// Gives a chosen outfit instead of a random one, with the same icon display and
    /// TempSkinLibraryControl recording.
    /// </summary>
    public void GetSkin(int _Type, int _Index)
    {
        Sprite Skin = Image_Library.GetSkinIcon(_Type, _Index);
        SetItem_Icon(Skin);
        TempSkinLibrary_Control.AddTempSkin(Skin);
    }
    //關於UI的控制

    public void SetItem_Icon(Sprite _Img)
    {
        Item_Icon.Show(_Img);
    }
    public void SetBuff(bool _IsBuff)
    {
        IsBuff = _IsBuff;
    }
    #endregion
}
