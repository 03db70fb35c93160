/*
 * Runs the settings page. Start finds the music, sound, purchase and ad objects and shows the on
 * or off icon for music and for sound from their Status values. The two toggle methods call
 * MuteSetting, swap the icon pair and play the button sound. Other handlers open URLs, play the
 * button sound for the language buttons, and start a subscription through Purchaser with RemoveAds
 * as its callback.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class SetupPage : MonoBehaviour
{
    private BGMControl Bgm;
    private AudioControl Se;

    public GameObject BGM_OpenImage;
    public GameObject BGM_CloseImage;
    public GameObject SE_OpenImage;
    public GameObject SE_CloseImage;

    public string[] Link_Arr;

    public Purchaser m_Purchaser;
    public AdsControl Ads_Control;

    // Start is called before the first frame update
    void Start()
    {
        Bgm = FindObjectOfType<BGMControl>();
        Se = FindObjectOfType<AudioControl>();
        m_Purchaser = FindObjectOfType<Purchaser>();
        Ads_Control = FindObjectOfType<AdsControl>();

        // A Status of 0 means the sound is on, which shows the "open" image.
        if (Bgm.Status==0)
        {
            BGM_OpenImage.SetActive(true);
            BGM_CloseImage.SetActive(false);
        }
        else
        {
            BGM_OpenImage.SetActive(false);
            BGM_CloseImage.SetActive(true);
        }


        if (Se.Status == 0)
        {
            SE_OpenImage.SetActive(true);
            SE_CloseImage.SetActive(false);
        }
        else
        {
            SE_OpenImage.SetActive(false);
            SE_CloseImage.SetActive(true);
        }

         

    }

    public void ShowPage()
    {
        // ShowPage can be called while the page is still inactive, before Start has run, so it
        // finds the audio objects itself when they are missing.
        if(Bgm==null)
        {
            Bgm = FindObjectOfType<BGMControl>();
            Se = FindObjectOfType<AudioControl>();
        }

        Se.PlayAudio("Button");
        gameObject.SetActive(true);
    }
    public void HidePage()
    {
        Se.PlayAudio("按鈕音");
        gameObject.SetActive(false);
    }

    public void SetChinese()
    {
        Se.PlayAudio("按鈕音");
    }
    public void SetEnglish()
    {
        Se.PlayAudio("按鈕音");
    }

    public void LinkToFB()
    {
        Application.OpenURL("https://www.facebook.com/Evnevio");
    }
    public void LinkToGame(int _Index)
    {
        // _Index must lie within Link_Arr.
        Application.OpenURL(Link_Arr[_Index]);
    }

    

    public void ClickRemoveAds()
    {
        m_Purchaser.BuySubscription(RemoveAds);
        print("按下訂閱移除廣告");
    }
    public void RemoveAds()
    {
        Ads_Control.IAPRemoveAds();
    }

    public void ChangeBGM_Status()
    {
        // Status 0 means on, so MuteSetting(false) is paired with the closed icon here, and
        // MuteSetting(true) with the open icon below. The icons show the state after the change.
        if (Bgm.Status == 0)
        {
            Bgm.MuteSetting(false);
            BGM_OpenImage.SetActive(false);
            BGM_CloseImage.SetActive(true);
        }
        else
        {
            Bgm.MuteSetting(true);
            BGM_OpenImage.SetActive(true);
            BGM_CloseImage.SetActive(false);
        }
        Se.PlayAudio("按鈕音");

    }

    public void ChangeSE_Status()
    {

        if (Se.Status == 0)
        {
            Se.MuteSetting(false);
            SE_OpenImage.SetActive(false);
            SE_CloseImage.SetActive(true);
        }
        else
        {
            Se.MuteSetting(true);
            SE_OpenImage.SetActive(true);
            SE_CloseImage.SetActive(false);
        }

        Se.PlayAudio("按鈕音");
    }

}
