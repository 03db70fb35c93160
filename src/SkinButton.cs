/*
 * One entry in the skin menu. SetBtnData sets which skin index it applies to which part indices.
 * Click applies it through SkinMenu: mirroring is reset, the skin is set, the highlight is updated
 * and a sound plays. Init must run before Click.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinButton : MonoBehaviour
{
    public int Type;
    public int Index;
    public int[] PlayerSkin_Index;
    public Image Img;
    private bool IsSelect;

    public GameObject NewTag;

    public GameObject Select_Img;
    public Button Btn;

    private SkinMenu Skin_Menu;
    private AudioControl SE;

    public void Init()
    {
        Skin_Menu = FindObjectOfType<SkinMenu>();
        SE = FindObjectOfType<AudioControl>();
    }

    public void SetBtnData(int _Type,int _Index,int[] _PlayerSkin_Index, Sprite _Img)
    {
        Type = _Type;
        Index = _Index;
        PlayerSkin_Index = _PlayerSkin_Index;

        Img.sprite = _Img;
        gameObject.SetActive(true);
    }
    public void Click()
    {
        

        if (IsSelect == false)
        {

            Skin_Menu.ResetSkinMirror(PlayerSkin_Index);
            Skin_Menu.SetSkin(Type, Index, PlayerSkin_Index);
            Skin_Menu.ResetSkinBtnDisplay(Type, Index);
            SE.PlayAudio("更衣");
        }
        else
        {
            // Clicking an already selected non-empty button clicks button 0, the empty entry,
            // which takes the item off. The selected empty button does nothing.
            if (Index > -1)
            {
                Skin_Menu.SkinButton_List[0].Click();
                SE.PlayAudio("更衣");
            }
        }
    }

    public void SetSelectStatus(bool _IsSelect)
    {
        IsSelect = _IsSelect;
        Select_Img.gameObject.SetActive(_IsSelect);
    }
}
