/*
 * Drives the wardrobe menu. Start finds scene objects and marks category tags new from LocalData.
 * It then calls PlayerSkinControl.Init and applies every stored part through SetAllSkin, which
 * also opens the first tag. OnTagClick rebuilds the button row for one category: button 0 is
 * always the empty choice, and buttons 1..n hold the library entries, spawning more buttons as
 * needed. The menu slides between the OpenTarget and CloseTarget positions, and ChangeMenuStatus
 * moves it together with PlayerSkinControl while switching photo mode and the banner.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SkinMenu : MonoBehaviour
{
    private LocalData Local_Data;
    private ImageLibrary Image_Library;
    private PlayerSkinControl PlayerSkin_Control;

    public List<SkinTag> SkinTag_List = new List<SkinTag>();
    public List<SkinButton> SkinButton_List = new List<SkinButton>();

    public ScrollRect Scroll_Rect;
    public GameObject SkinButton_Prefab;
    public Transform SkinButtonGroup;
    public GameObject ReShowMenu_Button;
    public Sprite Null_Icon;

    private bool IsOpen;
    private float speed = 10f;
    private Vector3 OpenPos = new Vector3(0, -4.9f, -9);
    private Vector3 ClosePos = new Vector3(0, -7.7f, -9f);

    private Vector3 StartPos;
    private Vector3 EndPos;
    private float timer;

    public GameObject OpenTarget ;
    public GameObject CloseTarget;
    private bool IsPhoto;
    public GameObject PhotoMask;
    public GameObject[] Photo_Hide_Arr;

    private AudioControl SE;
    private AdsBannerControl AdsBanner_Control;

    public SysDialog Sys_Dialog;

    // Start is called before the first frame update
    public void Start()
    {

        ReShowMenu_Button.SetActive(false);
        // The scene targets replace the default positions in the field initializers.
        OpenPos = OpenTarget.transform.position;
        ClosePos = CloseTarget.transform.position;

        PlayerSkin_Control = FindObjectOfType<PlayerSkinControl>();
        Local_Data = FindObjectOfType<LocalData>();
        Image_Library = FindObjectOfType<ImageLibrary>();
        SE = FindObjectOfType<AudioControl>();
        AdsBanner_Control = FindObjectOfType<AdsBannerControl>();
        AdsBanner_Control.ShowBanner();

        for (int i =0; i < SkinTag_List.Count; i++)
        {
            SkinTag_List[i].Init();
            for (int j = 0; j < Local_Data.m_SkinData_List.Count; j++)
            {
                if ( SkinTag_List[i].Type == Local_Data.m_SkinData_List[j].Type )
                {
                    if (Local_Data.m_SkinData_List[j].IsNew == 1)
                    {
                        SkinTag_List[i].New_Tag.SetActive(true);
                    }
                    else
                    {
                        SkinTag_List[i].New_Tag.SetActive(false);
                    }
                }
            }
        }

        

        for (int i = 0; i < SkinButton_List.Count ; i ++)
        {
            SkinButton_List[i].Init();
        }

         
        // Disabled until Open or Close sets the slide end points. IsOpen starts true, so the first
        // ChangeMenuStatus closes the menu.
        this.enabled = false;
        IsOpen = true;

        // Must come before SetAllSkin, because PlayerSkinControl.SetSkin uses the LocalData that
        // Init looks up.
        PlayerSkin_Control.Init();

        SetAllSkin();
    }

    public void SetAllSkin()
    {

        
        for (int i = 0; i < Local_Data.m_SkinData_List.Count; i++)
        {
            SetSkin(i);


        }
        // Requires at least one entry in SkinTag_List.
        OnTagClick(SkinTag_List[0].Type, SkinTag_List[0].PlayerSkin_Index);
    }

    public void CleanDialog()
    {
        // The callback given to SetDialog runs CleanSkin.
        Sys_Dialog.SetDialog("Removed clothing?", "是", "否", () =>
        {
            CleanSkin();
        });
    }

    public void CleanSkin ()
    {
        for (int i = 0; i < SkinTag_List.Count; i++)
        {
            // Passing -1 sends every part of every tag down PlayerSkinControl's fallback path:
            // parts 14, 15 and 17 get their defaults, and the rest are hidden.
            SetSkin(SkinTag_List[i].Type, -1, SkinTag_List[i].PlayerSkin_Index);

        }
        OnTagClick(SkinTag_List[0].Type, SkinTag_List[0].PlayerSkin_Index);
        //重新顯示Tag要顯示在最前方
        SkinTag_List[0].m_Toggle.isOn = true;
        // Scrolls the tag row back to its start, to match the first tag being selected.
        Scroll_Rect.horizontalNormalizedPosition = 0;
    }

    public void ChangePhotoMode( bool _IsPhoto)
    {
        IsPhoto = _IsPhoto;
        PhotoMask.SetActive(IsPhoto);
        for (int i = 0; i < Photo_Hide_Arr.Length; i++)
        {
            // Photo mode shows the mask and hides the listed objects; leaving photo mode reverses
            // both.
            Photo_Hide_Arr[i].SetActive(!IsPhoto);
        }
    }

    public void Update()
    {
        timer += Time.deltaTime * speed;

        transform.position = Vector3.Lerp(StartPos, EndPos, timer);

        

        if (timer >= 1)
        {
            transform.position = EndPos;
            this.enabled = false;
        }
    }
    public void ChangeMenuStatus()
    {
        // Toggled first, so the branch below acts on the new state.
        IsOpen = !IsOpen;

        if (IsOpen == true)
        {
            Open();
            PlayerSkin_Control.Open();
            ChangePhotoMode(false);
            ReShowMenu_Button.SetActive(false);
        
            AdsBanner_Control.ShowBanner();
        }
        else
        {
            Close();
            PlayerSkin_Control.Close();
            ChangePhotoMode(true);

            ReShowMenu_Button.SetActive(true);

            AdsBanner_Control.HideBanner();
        }
        SE.PlayAudio("按鈕音");
    }

    public void Open()
    {
        timer = 0;
        StartPos = ClosePos;
        EndPos = OpenPos;
        // Placing the menu at StartPos at once means every slide begins from a known end, even if
        // an earlier slide was cut off.
        transform.position = Vector3.Lerp(StartPos, EndPos, timer);
        this.enabled = true;
    }
    public void Close()
    {
        timer = 0;
        StartPos = OpenPos;
        EndPos = ClosePos;
        transform.position = Vector3.Lerp(StartPos, EndPos, timer);
        this.enabled = true;
    }


    public void OnTagClick(int _Type,int[] _PlayerSkin_Index)
    {
        // Clears the new flag on every stored entry of this type and saves each one.
        for (int i = 0; i < Local_Data.m_SkinData_List.Count; i++)
        {
            if (Local_Data.m_SkinData_List[i].Type == _Type)
            {
                Local_Data.m_SkinData_List[i].IsNew=0;
                Local_Data.Save_m_SkinData(i);
            }
        }
        // The library, new list and current choice are all read from the first part index. The
        // other indices in the array take the same choice when a button is clicked.
        List<int> Library_List = Local_Data.m_SkinData_List[_PlayerSkin_Index[0]].m_Library;
        List<int> NewLibrary_List = Local_Data.m_SkinData_List[_PlayerSkin_Index[0]].IsNew_List;
         
        int Cur_Current = Local_Data.m_SkinData_List[_PlayerSkin_Index[0]].m_Currnet;
        
        
        // One button per library entry plus the empty one. For example, a library of 5 with 3
        // buttons spawns 5 + 1 - 3 = 3.
        if (SkinButton_List.Count< Library_List.Count+1)
        {
            int Value = Library_List.Count + 1 - SkinButton_List.Count;
            SpwanBtn(Value);
        }



        //必須把剩餘的按鈕隱藏 因為數量不同!
        for (int i = 0; i < SkinButton_List.Count; i++)
        {
            // SetBtnData reactivates only the buttons this category uses, so leftover buttons stay
            // hidden.
            SkinButton_List[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < Library_List.Count; i ++)//-1的空白是固定1個
        {
            // Library entry i goes on button i + 1, because button 0 is kept for the empty choice.
            SkinButton_List[i+1].SetBtnData(_Type, Library_List[i], _PlayerSkin_Index, Image_Library.GetSkinIcon(_Type, Library_List[i]));

            SkinButton_List[i + 1].NewTag.SetActive(false);
            for (int j = 0; j < NewLibrary_List.Count; j ++)
            {
                // Shows the new marker when the button's skin index appears in IsNew_List.
                if (SkinButton_List[i + 1].Index == NewLibrary_List[j])
                {
                    SkinButton_List[i + 1].NewTag.SetActive(true);
                }

            }
        }
        SkinButton_List[0].SetBtnData(_Type, -1, _PlayerSkin_Index, Null_Icon);
        SkinButton_List[0].NewTag.SetActive(false);
        ResetSkinBtnDisplay(_Type, Cur_Current);
        // Cleared after the buttons are marked, so each new marker shows for one opening.
        Local_Data.m_SkinData_List[_PlayerSkin_Index[0]].IsNew_List.Clear();
         

    }

    public void SpwanBtn(int _Num)
    {
        //_Num是所需的數量
        for (int i = 0; i < _Num; i++)
        {
            GameObject m_Obj = Instantiate(SkinButton_Prefab);
            // SetParent keeps the world transform, so the scale is reset to one afterwards to
            // match the layout.
            m_Obj.transform.SetParent(SkinButtonGroup);
            m_Obj.transform.localScale = Vector3.one;
            SkinButton m_SkinButton = m_Obj.GetComponent<SkinButton>();
            //設定按鈕參數
            m_SkinButton.Init();

            SkinButton_List.Add(m_SkinButton);
        }
    }

    /// <summary>
    /// 呼叫換造型
    /// </summary>
    /// <param name="_Index"></param>
    public void SetSkin(int _Index)
    {
        PlayerSkin_Control.SetSkin(_Index);
    }
    public void SetSkin(int _Type, int _Index, int[] _PlayerSkin_Index)
    {
        PlayerSkin_Control.SetSkin(_Type, _Index, _PlayerSkin_Index);
    }
    public void ResetSkinMirror(int[] _PlayerSkin_Index)
    {
        //先將身體部分重設正常
        PlayerSkin_Control.ResetMirror(_PlayerSkin_Index);
    }

    public void SetSkinMirror(int[] _PlayerSkin_Index)
    {
        //最後重新設置部分
        PlayerSkin_Control.SetMirror(_PlayerSkin_Index);
    }

    public void ResetSkinBtnDisplay(int _Type, int _Index)
    {
        int Value = Local_Data.m_SkinData_List[_Type].m_Currnet;
        
         

        //明確的關閉其他描邊
        for (int i = 0; i < SkinButton_List.Count; i++)
        {
            SkinButton_List[i].SetSelectStatus(false);
        }

        for (int i = 0; i < SkinButton_List.Count ; i ++)
        {
            // The first match wins. Button 0 comes first in the list, so _Index -1 always
            // highlights the empty button.
            if ( SkinButton_List[i].Index == _Index)
            {
                SkinButton_List[i].SetSelectStatus(true);
                break;
            }
        }


    }


}
