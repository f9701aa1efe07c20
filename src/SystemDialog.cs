/*
 * Modal message box shown behind a mask. SetMessage fills the title and text, clears and hides the
 * buttons, shows some of them according to the mode, and plays the popup animation. Select_List
 * needs at least three buttons. Mode 0 shows buttons 0 and 2, mode 1 shows only button 1, and
 * modes 2 and 3 show none. Button 2 closes the box in both overloads; the two-action overload runs
 * Action_B on it first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;

public class SystemDialog : MonoBehaviour
{
    public Text Title_Txt;
    public Text Info_Txt;
    public GameObject Mask;
    public PopupEffect Popup_Effect;
    public GameObject Dialog;
    public AudioControl SE_Control;
    public List<Button> Select_List = new List<Button>();


    public void SetMessage(string _Title, string _Info, int _Mode, UnityAction Action)
    {
        // Btn_Audio relies on this lookup, because it uses the field without searching again.
        SE_Control = FindObjectOfType<AudioControl>();
        Mask.SetActive(true);
        Dialog.SetActive(true);
        Title_Txt.text = _Title;
        Info_Txt.text = _Info;

        ResetDialog();

        // Button 2's listeners are cleared here because ResetDialog only clears buttons 0 and 1.
        Select_List[2].onClick.RemoveAllListeners();
        Select_List[2].onClick.AddListener(Close);

        switch (_Mode)
        {
            case 0:
                Select_List[0].gameObject.SetActive(true);

                // Buttons 0 and 1 never close the box themselves. With a null Action they show but
                // do nothing, not even play the click sound.
                if (Action != null)
                {
                    Select_List[0].onClick.AddListener(Action);
                    Select_List[0].onClick.AddListener(Btn_Audio);
                }

                Select_List[2].gameObject.SetActive(true);
                break;
            case 1:
                Select_List[1].gameObject.SetActive(true);
                if (Action != null)
                {
                    Select_List[1].onClick.AddListener(Action);
                    Select_List[1].onClick.AddListener(Btn_Audio);
                }

                break;
            case 2:
                break;
            case 3:
                break;
        }
        // Starts the popup animation, which also plays its sound.
        Popup_Effect.SetPopup();
        Dialog.SetActive(true);
    }

    public void SetMessage(string _Title, string _Info, int _Mode, UnityAction Action_A, UnityAction Action_B)
    {
        Mask.SetActive(true);
        Dialog.SetActive(true);
        Title_Txt.text = _Title;
        Info_Txt.text = _Info;
        SE_Control = FindObjectOfType<AudioControl>();

        ResetDialog();

        Select_List[2].onClick.RemoveAllListeners();
        // Action_B is registered before Close, so it runs first when button 2 is pressed.
        Select_List[2].onClick.AddListener(Action_B);
        Select_List[2].onClick.AddListener(Close);

        switch (_Mode)
        {
            case 0:
                Select_List[0].gameObject.SetActive(true);

                if (Action_A != null)
                {
                    Select_List[0].onClick.AddListener(Action_A);
                    Select_List[0].onClick.AddListener(Btn_Audio);
                }

                Select_List[2].gameObject.SetActive(true);
                break;
            case 1:
                Select_List[1].gameObject.SetActive(true);
                if (Action_A != null)
                {
                    Select_List[1].onClick.AddListener(Action_A);
                    Select_List[1].onClick.AddListener(Btn_Audio);
                }

                break;
            case 2:
                break;
            case 3:
                break;
        }
        Popup_Effect.SetPopup();
    }

    public void Btn_Audio()
    {
        SE_Control.PlayAudio("se_button");
    }

    public void Close()
    {
        SE_Control = FindObjectOfType<AudioControl>();
        Mask.SetActive(false);
        Dialog.SetActive(false);
        SE_Control.PlayAudio("se_close");
    }

    /// <summary>
    /// Reopens the box with its current text, buttons and listeners, replaying the popup.
    /// </summary>
    public void SetMessage()
    {
        Mask.SetActive(true);
        Dialog.SetActive(true);
        Popup_Effect.SetPopup();
    }

    /// <summary>
    /// Clears listeners only on buttons 0 and 1, but hides every button in the list.
    /// </summary>
    public void ResetDialog()
    {
        Select_List[0].onClick.RemoveAllListeners();
        Select_List[1].onClick.RemoveAllListeners();

        for (int i = 0; i < Select_List.Count; i++)
        {
            Select_List[i].gameObject.SetActive(false);
        }
    }
}
