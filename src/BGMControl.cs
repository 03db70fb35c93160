/*
 * Plays background music with a cross-fade. SetBGM loads or reuses a clip and enables the
 * component, and Update fades the current track out, swaps in the new clip, fades it back in and
 * then disables itself. The mute state is kept in PlayerPrefs under "BGM_Stuats", where 0 means
 * sound on.
 */
using System.Collections.Generic;
using UnityEngine;

//背景音樂控制器
public class BGMControl : MonoBehaviour
{
    //Audio Source組件
    private AudioSource Audio_Source;
    //狀態
    public int Status;
    //暫存音樂
    private AudioClip TempClip;

    //BGM連結庫
    private List<AudioClip> BGM_Library = new List<AudioClip>();

    //淡入淡出
    private int FadeStatus;

    #region[Unity]
    private void Start()
    {
        Audio_Source = GetComponent<AudioSource>();
        FadeStatus = 0;
        GetBGMstuats();
    }
    private void Update()
    {
        if (FadeStatus == 1)
        {
            // Volume drops by 1.75 per second, so a full-volume track fades out in about 0.57
            // seconds before the clip swap.
            Audio_Source.volume -= Time.deltaTime * 1.75f;
            if (Audio_Source.volume < 0.01f)
            {
                Audio_Source.Stop();
                Audio_Source.clip = TempClip;
                Audio_Source.Play();

                FadeStatus = 2;
            }
        }
        else if (FadeStatus == 2)
        {
            Audio_Source.volume += Time.deltaTime * 1.75f;
            if (Audio_Source.volume > 0.99f)
            {
                // Above 0.99 the fade is done, and disabling the component idles Update until the
                // next SetBGM.
                FadeStatus = 0;
                enabled = false;
            }
        }
    }
    #endregion

    #region[提取本地數據]
    public void GetBGMstuats()
    {
        Status = PlayerPrefs.GetInt("BGM_Stuats");
        // The value is applied through whichever BGMControl FindObjectOfType returns. A stored 0,
        // which is also GetInt's default for a missing key, unmutes.
        FindObjectOfType<BGMControl>().MuteSetting(Status == 0);
    }
    #endregion
    #region[關閉與啟用]
    public void MuteSetting(bool _IsOn)
    {
        // true unmutes and stores 0; false mutes and stores 1.
        Audio_Source.mute = _IsOn ? false : true;
        Status = _IsOn ? 0 : 1;
        PlayerPrefs.SetInt("BGM_Stuats", Status);
    }
    #endregion

    #region[設定BGM]
    public void SetBGM(string _str)
    {
        FadeStatus = 1;
        TempClip = GetClip(_str);

        enabled = true;
    }

    public void ResetBGM()
    {
        // "Work" gets BGM_05 and "Main" gets BGM_02; any other scene leaves the music unchanged.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Work")
        {
            SetBGM("BGM_05");
        }
        else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Main")
        {
            SetBGM("BGM_02");
        }
    }

    //<BGM連結庫更新:local>
    //連結庫用於暫時存取音效檔，不需要每次都拉取
    #region
    private AudioClip GetClip(string _str)
    {
        AudioClip T_Clip = null;

        // Cached clips are matched by asset name first. Only a miss loads from Resources under
        // Audio/BGM, and a clip found there is cached for later calls.
        if (BGM_Library.Count > 0)
        {
            for (int i = 0; i < BGM_Library.Count; i++)
            {
                if (BGM_Library[i].name == _str)
                {
                    T_Clip = BGM_Library[i];
                    break;
                }
            }
        }

        if (T_Clip == null)
        {
            T_Clip = Resources.Load<AudioClip>("Audio/BGM/"+_str);
            if (T_Clip != null)
            {
                BGM_Library.Add(T_Clip);
            }
        }

        if (T_Clip == null)
        {
            Debug.LogError("找不到背景音樂：" + _str);
        }
        return T_Clip;
    }
    #endregion
    #endregion
}
