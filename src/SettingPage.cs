/*
 * Drives the settings page. Init looks up the data manager, purchaser and audio controllers, and
 * makes the remove-ads button unusable once ads are removed. It also highlights the music and
 * sound-effect toggles to match their current status, and disables restore on Android. The button
 * handlers switch mute state, start a purchase or a restore, open and close a thanks page, and
 * open a web page; most of them play a click sound.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;
public class SettingPage : PageClass
{
    private BGMControl BGM;
    private AudioControl SE;
    private LocalDataManager LocalData_Manager;
    public Button IAP_Button;
    public Button Restore_Button;
    public Button[] BGM_Toggle;
    public Button[] SE_Toggle;
    public SystemDialog System_Dialog;
    public GameObject ThanksPage;
    public Purchaser m_Purchaser;
    
    public override void Init()
    {
        if (LocalData_Manager == null)
        {
          LocalData_Manager = FindObjectOfType<LocalDataManager>();
        }

        if(m_Purchaser == null)
        {
            m_Purchaser = FindObjectOfType<Purchaser>();
        }
        
        // Only an IsRemoveAds of exactly 1 disables the button; any other value leaves it usable.
        if (LocalData_Manager.Player_Data.IsRemoveAds == 1)
        {
            IAP_Button.interactable = false;
        }
        else
        {
            IAP_Button.interactable = true;
        }

        // Unlike the two references above, these are looked up again on every Init.
        BGM = FindObjectOfType<BGMControl>();
        SE = FindObjectOfType<AudioControl>();
        // A Status of 0 passes true, which highlights the first toggle button.
        SetToogleStatus(BGM.Status == 0, BGM_Toggle);
        SetToogleStatus(SE.Status == 0, SE_Toggle);

        if (Application.platform == RuntimePlatform.Android)
        {
            Restore_Button.interactable = false;
        }

        gameObject.SetActive(true);
    }

    /// <summary>
    /// When _Status is true, the first button is drawn opaque white and the second is dimmed to
    /// half gray at half alpha; when false, the reverse. The array needs at least two entries.
    /// </summary>
    public void SetToogleStatus(bool _Status, Button[] _Toogle)
    {
        if (_Status)
        {
            _Toogle[0].image.color = new Color(1, 1, 1, 1);
            _Toogle[1].image.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        }
        else
        {
            _Toogle[1].image.color = new Color(1, 1, 1, 1);
            _Toogle[0].image.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        }
    }

    public void SettingBGM(bool IsOpen)
    {
        SE.PlayAudio("se_button");
        BGM.MuteSetting(IsOpen);
        // The BGM control and its _Child always receive the same setting.
        BGM._Child.MuteSetting(IsOpen);
        SetToogleStatus(IsOpen, BGM_Toggle);
    }

    public void SettingSE(bool IsOpen)
    {
        SE.PlayAudio("se_button");
        SE.MuteSetting(IsOpen);
        SetToogleStatus(IsOpen, SE_Toggle);
    }

    public void SettingBGM()
    {
        SE.PlayAudio("se_button");
        // Derives the new state from the current one: Status 0 gives false and any other value
        // gives true. That value goes to MuteSetting and also picks which toggle is highlighted.
        bool _IsOpen = !(BGM.Status == 0);
        BGM.MuteSetting(_IsOpen);
        BGM._Child.MuteSetting(_IsOpen);
        SetToogleStatus(_IsOpen, BGM_Toggle);
    }

    public void SettingSE()
    {
        SE.PlayAudio("se_button");
        // Same derivation as SettingBGM: Status 0 yields false, any other value true.
        bool _IsOpen = !(SE.Status == 0);
        SE.MuteSetting(_IsOpen);
        SetToogleStatus(_IsOpen, SE_Toggle);
    }

    public void RemoveAds()
    {
        //buy a non-consumbale item
        m_Purchaser.BuyNonConsumable();

        SE.PlayAudio("se_button");
    }

    public void Restore()
    {
        m_Purchaser.RestorePurchases();
        SE.PlayAudio("se_button");
    }

    public void ShowThanksPage()
    {
        ThanksPage.SetActive(true);
        SE.PlayAudio("se_button");
    }

    public void CloseThanksPage()
    {
        ThanksPage.SetActive(false);
        SE.PlayAudio("se_close");
    }

    public void LinkToFB()
    {
        Application.OpenURL("https://studio-page.example/");
    }
}
