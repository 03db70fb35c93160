/*
 * Runs the logo screen: a mask fades from black to clear over one second, holds for IdleTime,
 * fades back to black, then each frame checks SingletonObject and loads Main once every loader is
 * done. At 60 fps that is fade 0–1 s, hold to 4.5 s, fade to 5.5 s.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LogoControl : MonoBehaviour
{
    SingletonObject Singleton_Object;

    public Image MaskImage;
    private BGMControl BGM;
    private AudioControl Audio;
    private float MaskTimer, Timer;
    private bool IsFadeOut;
    private float IdleTime = 3.5f;
    private void Start()
    {
        Singleton_Object = FindObjectOfType<SingletonObject>();
        BGM = FindObjectOfType<BGMControl>();
        Audio = FindObjectOfType<AudioControl>();
        IsFadeOut = false;
    }

    void Update()
    {
        MaskTimer += Time.deltaTime;
        if (!IsFadeOut)
        {
            MaskImage.color = Color.Lerp(Color.black, Color.clear, MaskTimer);
        }
        else
        {
            MaskImage.color = Color.Lerp(Color.clear, Color.black, MaskTimer);
        }

        if (MaskTimer >= 1)
        {
            // Timer is not reset for the fade-out, so once it completes the load check runs at
            // once.
            Timer += Time.deltaTime;
            if (Timer >= IdleTime)
            {
                if (IsFadeOut == false)
                {
                    IsFadeOut = true;
                    MaskTimer = 0;
                }
                else
                {
                    if (Singleton_Object.IsLoadOver() == true)
                    {
                        print("載入完畢 跳轉場景");
                        ChangeToMain();
                    }
                }
            }
        }

    }

    public void ChangeToMain()
    {
        SceneManager.LoadScene("Main");
    }
    
}
