/*
 * Acts as a single tutorial skin button. Init binds it to a fixed skin: the SkinList member 眉毛
 * with index 1 and player skin indices {3}. A click applies that skin through SkinMenu, refreshes
 * the skin buttons, plays a sound and marks the button as selected. The button then hides itself,
 * so it can only be used once.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialSkinButton : MonoBehaviour
{
    public int Type;
    public int Index;
    public int[] PlayerSkin_Index;
    public Image Img;
    bool IsSelect;
    public GameObject NewTag;
    public GameObject Select_Img;
    public Button Btn;
    SkinMenu Skin_Menu;
    AudioControl SE;
    public Sprite m_Sprite;

    public void Start()
    {
        Init();
    }

    public void Init()
    { 
        Skin_Menu = FindObjectOfType<SkinMenu>();
        SE = FindObjectOfType<AudioControl>();
        SetBtnData((int)SkinList.眉毛, 1, new int[1] { 3 }, m_Sprite);
    }

    /// <summary>
    /// Activating the object here makes the button visible as soon as it has data.
    /// </summary>
    public void SetBtnData(int _Type, int _Index, int[] _PlayerSkin_Index, Sprite _Img)
    { 
        Type = _Type;
        Index = _Index;
        PlayerSkin_Index = _PlayerSkin_Index;
        Img.sprite = _Img;
        this.gameObject.SetActive(true);
    }

    public void Click()
    {
        Skin_Menu.SetSkin(Type, Index, PlayerSkin_Index);
        Skin_Menu.ResetSkinBtnDisplay(Type, Index);
        SE.PlayAudio("更衣");
        SetSelectStatus(true);
        // The button hides itself right after its select image is turned on.
        this.gameObject.SetActive(false);
    }

    public void SetSelectStatus(bool _IsSelect)
    {
        IsSelect = _IsSelect;
        Select_Img.gameObject.SetActive(_IsSelect);
    }

}
