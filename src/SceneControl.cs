/*
 * Starts scene transitions. Each one calls the SceneFadeEffect fade-out and picks background music
 * by name through BGMControl. ChangeSceneChack asks through SysDialog before leaving if an auto
 * attack or buff is active. When no dialog is assigned, it does nothing.
 */
using UnityEngine;

 

public class SceneControl : MonoBehaviour
{
    private BGMControl Bgm;
    public void Awake()
    {
        Bgm = FindObjectOfType<BGMControl>();
        SceneFade_Effect = FindObjectOfType<SceneFadeEffect>();
        
    }

    public SceneFadeEffect SceneFade_Effect;
    public SysDialog Sys_Dialog;

    public void ChangeSceneChack()
    {
        if(Sys_Dialog != null)
        {
            // Both objects are looked up on every call and must exist in the scene.
            AutoAttack AutoAtk = FindObjectOfType<AutoAttack>();
            BuffItemControl BuffItem_Control = FindObjectOfType<BuffItemControl>();
            if (AutoAtk.IsAtk()||BuffItem_Control.IsBuff())
            {
                Sys_Dialog.SetDialog("Leaving will remove all potion effects. Are you sure?", "Yes", "No", () =>
                {
                    SceneChangeToMain();
                });
            }
            else
            {
                SceneChangeToMain();
            }
        }
    }
    public void SceneChangeToMain()
    {
        SceneFade_Effect.FadeOut();
        Bgm.SetBGM("主選單音樂");
    }
    public void SceneChange(string _SceneName)
    {
        SceneFade_Effect.FadeOut();
        // Only "Play" and "Main" change the music; any other name fades out without a music
        // change.
        if (_SceneName == "Play")
        {
            Bgm.SetBGM("收成頁的音樂");
        }
        else if (_SceneName == "Main")
        {
            Bgm.SetBGM("主選單音樂");
        }

    }

}
