using UnityEngine;
using UnityEngine.EventSystems;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Acts as a tutorial skin tab that can only be clicked once. It hides its "new" marker, tells
/// SkinMenu which tab was chosen, plays a sound and hides itself. It then calls
/// TutorialDialog.Next, which is how an action step in the tutorial moves on.
/// </summary>
public class TutorialSkinTag : MonoBehaviour, IPointerClickHandler
{
    public int Type;
    public int[] PlayerSkin_Index;
    SkinMenu Skin_Menu;
    AudioControl SE;
    public GameObject New_Tag;
    TutorialDialog Tutorial_Dialog;

    public void Start()
    {
        Init();
    }

    public void Init()
    { 
        Skin_Menu = FindObjectOfType<SkinMenu>();
        SE = FindObjectOfType<AudioControl>();
        Tutorial_Dialog = FindObjectOfType<TutorialDialog>();
    }

    public void OnPointerClick(PointerEventData pointerEventData)
    {
        New_Tag.SetActive(false);
        Skin_Menu.OnTagClick(Type, PlayerSkin_Index);
        SE.PlayAudio("按鈕音");
        this.gameObject.SetActive(false);
        Tutorial_Dialog.Next();
    }
}
