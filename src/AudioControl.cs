/*
 * Plays named sound-effect clips through one AudioSource, loading each clip from Resources on
 * first use and keeping it in a list for later lookups. The mute state is kept in PlayerPrefs
 * under SE_Status, where 0 means sound on and 1 means muted, and it is read back at Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioControl : MonoBehaviour
{
    #region Var
    /// <summary>
    /// Clips loaded so far; GetClip matches them by clip name before going to Resources.
    /// </summary>
    private List<AudioClip> Audio_Library = new List<AudioClip>();
    private AudioSource Audio_Source;
    public int Status;
    #endregion

    #region Start 只開一個聲音物件
    private void Start()
    {
        Audio_Source = GetComponent<AudioSource>();
        GetSEstuats();
    }

    public void GetSEstuats()
    {
        // A missing key reads as 0, so sound starts enabled until MuteSetting stores 1.
        Status = PlayerPrefs.GetInt("SE_Status");
        // Applies the setting to whichever AudioControl FindObjectOfType returns first, and that
        // instance writes the value back to PlayerPrefs.
        FindObjectOfType<AudioControl>().MuteSetting(Status == 0);
    }
    #endregion

    #region 聲音
    public void PlayAudio(string _str)
    {
        if (GetClip(_str) == null) { return; }
        Audio_Source.panStereo = 0;
        Audio_Source.PlayOneShot(GetClip(_str));
    }

    public void PlayAudio(string _str, float _value)
    {
        if (GetClip(_str) == null) { return; }
        Audio_Source.panStereo = 0;
        Audio_Source.PlayOneShot(GetClip(_str), _value);
    }

    public void PlayAudio(string _str, float _value, float _Dir)
    {
        if (GetClip(_str) == null) { return; }
        // _Dir sets the stereo pan from -1 (full left) to 1 (full right); the other overloads
        // reset it to 0.
        Audio_Source.panStereo = _Dir;
        Audio_Source.PlayOneShot(GetClip(_str), _value);
    }

    public void MuteSetting(bool _IsOn)
    {
        Audio_Source.mute = !_IsOn;
        Status = _IsOn ? 0 : 1;
        PlayerPrefs.SetInt("SE_Status", Status);
    }

    #endregion

    private AudioClip GetClip(string _str)
    {
        AudioClip _Clip = null;
        if (Audio_Library.Count > 0)
        {
            for (int i = 0; i < Audio_Library.Count; i++)
            {
                if (Audio_Library[i].name == _str)
                {
                    _Clip = Audio_Library[i];
                    break;
                }
            }
        }

        if (_Clip == null)
        {
            _Clip = Resources.Load<AudioClip>("Audio/SE/" + _str);
            if (_Clip != null)
            {
                Audio_Library.Add(_Clip);
            }
        }

        if (_Clip == null)
        {
            Debug.LogError("找不到音效：" + _str);
        }
        return _Clip;
    }
}
