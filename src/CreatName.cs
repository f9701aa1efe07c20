/*
 * Runs the name-entry screen. It requires at least one character in both the player and pet name
 * fields, then saves both names, marks the first run as done, and fades to the "Story" scene
 * through the assigned FadeManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CreatName : MonoBehaviour
{
    public Text Name_Txt;
    public Text PetName_Txt;

    LocalDataManager LocalData_Manager;
    SystemDialog System_Dialog;
    public FadeManager Fade_Manager;
    AudioControl SE_Control;

    // Use this for initialization
    void Start()
    {
        LocalData_Manager = FindObjectOfType<LocalDataManager>();        
        SE_Control = FindObjectOfType<AudioControl>();
        System_Dialog = FindObjectOfType<SystemDialog>();
        // Set at Start so that the parameterless FadeOut later loads this scene.
        Fade_Manager.SceneName = "Story";
    }

    public void Determine() {
        SE_Control.PlayAudio("se_ok");
        if (Name_Txt.text.Length < 1 || PetName_Txt.text.Length < 1)
        {
            // The error dialog's callback only closes the dialog, so the player stays on this
            // screen.
            System_Dialog.SetMessage(string.Empty, "不可低於一個字元", 1, CloseDialog);
        }
        else
        {
            LocalData_Manager.SetName(Name_Txt.text, PetName_Txt.text);
            // 1 marks the game as already run, following the FirstStatus convention in PlayerData.
            LocalData_Manager.SetFirstStatus(1);

            Fade_Manager.FadeOut();
        }
    }

    public void CloseDialog()
    {
        System_Dialog.Close();
    }
}
