/*
 * Picks the background music for the saved chapter and story progress when the scene starts. It
 * also shows a one-button notice, when the player has reached every ending, that the final story
 * album is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// An attribute that takes a type and keeps nothing of it.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(System.Type type)
    {
    }
}
public class MainBGMControl : MonoBehaviour
{
    public LocalDataManager LocalData_Manager;
    public BGMControl BGM_Control;
    public SystemDialog System_Dialog;
    void Start()
    {
        BGM_Control = FindObjectOfType<BGMControl>();
        LocalData_Manager = FindObjectOfType<LocalDataManager>();
        switch (LocalData_Manager.Player_Data.Chapter)
        {
            case 0: BGM_Control.SetBGM("bgm_04"); break;
            case 1: BGM_Control.SetBGM("bgm_04"); break;
            case 2: BGM_Control.SetBGM("bgm_04"); break;
            // In chapter 3, StoryIndex below 20 plays bgm_04, 20 and 21 give an empty name, and 22
            // and above play bgm_05. Chapters outside 0 to 4 leave the music unchanged.
            case 3:
                if (LocalData_Manager.Player_Data.StoryIndex < 22)
                {
                    if (LocalData_Manager.Player_Data.StoryIndex >= 20)
                        BGM_Control.SetBGM(string.Empty);
                    else BGM_Control.SetBGM("bgm_04");
                }
                else BGM_Control.SetBGM("bgm_05");
                break;
            case 4: BGM_Control.SetBGM("bgm_05"); break;
        }

        if (LocalData_Manager.Player_Data.IsAllEnd == 1)
            System_Dialog.SetMessage(string.Empty, "最終劇情相簿已解鎖。", 1, CloseDialog);
    }

    public void CloseDialog()
    {
        System_Dialog.Close();
        LocalData_Manager.DialogLookOver();
    }
}
