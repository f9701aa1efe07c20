/*
 * Fills in and opens an info panel for a picture, fires that picture's named animation trigger,
 * and plays sounds on open and close.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimInfo : MonoBehaviour
{
    public Animator Anim;
    public Text Title_txt;
    public Text Info_txt;
    public AudioControl SE_Control;


    public void ShowAnimInfo(PictureClass _Data)
    {
        // The audio control is found lazily here, and Close uses it without such a check.
        if (SE_Control == null)
        {
            SE_Control = FindObjectOfType<AudioControl>();
        }
        SE_Control.PlayAudio("se_button");
        Title_txt.text = _Data.Title;
        Info_txt.text = _Data.info;
        gameObject.SetActive(true); 
        Anim.SetTrigger(_Data.AnimName);
    }

    public void Close()
    {
        gameObject.SetActive(false);
        SE_Control.PlayAudio("se_close");
    }
}
