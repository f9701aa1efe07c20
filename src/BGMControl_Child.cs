/*
 * A secondary background-music player driven by BGMControl. It runs the same fade state machine in
 * Update but at a slower 1.15 per second, and it caches clips loaded from Resources "Audio/BGM".
 * Unlike the main controller, it also disables itself when a fade-out finishes. It shares the
 * "BGM_Stuats" PlayerPrefs key with the main player, so their mute states match.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BGMControl_Child : MonoBehaviour
{
    private AudioSource Audio_Source;
    private AudioClip TempClip;
    private List<AudioClip> BGM_Library = new List<AudioClip>();
    public int Status; //0開/1關
    private int FadeStatus;//0維持/1淡出/2淡入/3淡出

    // Use this for initialization
    void Start()
    {
        Audio_Source = this.GetComponent<AudioSource>();
        FadeStatus = 0;

        GetBGMstuats();
    }

    void Update()
    {
        if (FadeStatus == 1)
        {
            // At 1.15 per second, full volume drops below 0.01 in about 0.86 seconds, and the fade
            // back in takes about as long.
            Audio_Source.volume -= Time.deltaTime * 1.15f;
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
            Audio_Source.volume += Time.deltaTime * 1.15f;
            if (Audio_Source.volume > 0.99f)
            {
                FadeStatus = 0;
                this.enabled = false;
            }
        }
        else if (FadeStatus == 3)
        {
            Audio_Source.volume -= Time.deltaTime * 1.15f;
            if (Audio_Source.volume < 0.01f)
            {
                Audio_Source.Stop();
                // FadeStatus stays 3 after stopping, so a later SetBGM with the same name still
                // restarts the fade through the state-3 check.
                this.enabled = false;
            }
        }
    }

    public void GetBGMstuats()
    {
        Status = PlayerPrefs.GetInt("BGM_Stuats");
        MuteSetting(Status == 0);
    }

    //開關
    public void MuteSetting(bool _IsOpen)
    {
        Audio_Source.mute = !_IsOpen;
        Status = _IsOpen ? 0 : 1;

        PlayerPrefs.SetInt("BGM_Stuats", Status);
    }

    /// <summary>
    /// Called from BGMControl's two-argument SetBGM. There is no empty-name shortcut here, so an
    /// empty name is passed to GetClip like any other.
    /// </summary>
    public void SetBGM(string _str)
    {
        if (Audio_Source.clip != null)
        {
            if (Audio_Source.clip.name != _str || FadeStatus == 3)
            {
                FadeStatus = 1;
                TempClip = GetClip(_str);
            }
        }
        else
        {
            FadeStatus = 1;
            TempClip = GetClip(_str);
        }

        this.enabled = true;
    }

    public void FadeOut() {
        this.enabled = true;
        FadeStatus = 3;
    }

    /// <summary>
    /// Uses the same lazy cache as the main controller: first match in the list, else
    /// Resources.Load, and only successful loads are added.
    /// </summary>
    AudioClip GetClip(string _str)
    {
        AudioClip _clip = null;

        if (BGM_Library.Count > 0)
        {
            for (int i = 0; i < BGM_Library.Count; i++)
            {
                if (BGM_Library[i].name == _str)
                {
                    _clip = BGM_Library[i];
                    break;
                }
            }
        }

        if (_clip == null)
        {
            _clip = Resources.Load<AudioClip>("Audio/BGM/" + _str);
            if (_clip != null)
            {
                BGM_Library.Add(_clip);
            }
        }

        if (_clip == null) Debug.LogError("找不到背景音樂：" + _str);

        return _clip;
    }
}
