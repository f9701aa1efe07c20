/*
 * Plays named sound effects through this object's AudioSource. At Start it loads every AudioClip
 * under Resources "Audio/SE" into a library and looks clips up there by name. The mute state is
 * kept in PlayerPrefs under "SE_Stuats".
 */
using UnityEngine;

public class AudioControl : MonoBehaviour
{
    private AudioSource Audio_Source;
    private AudioClip[] Audio_Library;

    public int Status; //0開/1關

    // Use this for initialization
    void Start()
    {
        Audio_Source = this.GetComponent<AudioSource>();
        Audio_Library = Resources.LoadAll<AudioClip>("Audio/SE");
        GetSEstuats();
    }

    public void GetSEstuats() {
        // An unset key reads as 0, so a first run starts with sound on.
        Status = PlayerPrefs.GetInt("SE_Stuats");
        MuteSetting(Status == 0);        
    }

    //播放
    public void PlayAudio(string _str) {
        Audio_Source.PlayOneShot(GetClip(_str));
    }

    //播放(音量)
    public void PlayAudio(string _str, float _value)
    {
        Audio_Source.PlayOneShot(GetClip(_str),_value);
    }

    //開關
    public void MuteSetting(bool _IsOpen) {
        Audio_Source.mute = !_IsOpen;
        // Status follows the stored convention: 0 means sound on and 1 means muted.
        Status = _IsOpen ? 0 : 1;

        PlayerPrefs.SetInt("SE_Stuats", Status);
    }

    /// <summary>
    /// Scans the whole library without breaking, so if names repeat the last match wins. Returns
    /// null and logs an error when nothing matches.
    /// </summary>
    AudioClip GetClip(string _str) {
        AudioClip _clip = null;

        for (int i = 0; i < Audio_Library.Length; i++)
        {
            if (Audio_Library[i].name == _str) {
                _clip = Audio_Library[i];
            }
        }

        if (_clip == null) Debug.LogError("沒找到SE:" + _str);

        return _clip;
    }    
}
