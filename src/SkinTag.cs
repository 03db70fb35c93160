/*
 * Category tab of the skin menu. On click it hides its new marker, rebuilds the menu for its Type
 * and part indices, and plays a sound. It also makes its first part index the target of
 * PlayerSkinControl's parameterless SetMirror. Init must run first, as SkinMenu.Start does.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SkinTag : MonoBehaviour, IPointerClickHandler
{
    public int Type;
    public int[] PlayerSkin_Index;

    private SkinMenu Skin_Menu;
    private AudioControl SE;
    public Toggle m_Toggle;
    public GameObject New_Tag;

    private PlayerSkinControl PlayerSkin_Control;
     
    public void Init()
    {
        Skin_Menu = FindObjectOfType<SkinMenu>();
        SE = FindObjectOfType<AudioControl>();
        m_Toggle = GetComponent<Toggle>();
        PlayerSkin_Control = FindObjectOfType<PlayerSkinControl>();
    }
    public void OnPointerClick(PointerEventData pointerEventData)
    {
        New_Tag.SetActive(false);
        Skin_Menu.OnTagClick(this.Type, this.PlayerSkin_Index);
        SE.PlayAudio("按鈕音");
        PlayerSkin_Control.Cur_Index = this.PlayerSkin_Index[0];
    }
}
