/*
 * Runs the main click loop. Each click (mouse, a half-second auto-click, or held Space in test
 * mode) adds XP for the current level, moves the progress bar, spawns a floating number and saves.
 * When XP reaches the target for the current story index, clicking stops. A full progress value
 * then swaps the ad buttons for the continue button; otherwise the next story plays. Auto and
 * turbo modes are granted directly or after a rewarded ad, and a dialog appears when no ad is
 * available.
 */
using UnityEngine;
using UnityEngine.Events;

public class GamePlay : MonoBehaviour
{
    public LocalDataManager LocalData_Manager;    
    public StoryManager Story_Manager;
	public GameObject Target;//顯示目標
    public ProgressBarControl ProgressBar_Control;
    public NumPool Num_Pool;
    public float Value;//進度條進度
    public bool IsClick;//可否點擊
    public bool IsAuto;//是否為自動
    public FadeManager Fade_Manager;
    public BGMControl BGM_Control;
    private float timer;

    public GameObject AD_BtnGroup;
    public GameObject ContinueBtn;
    public AdsControl Ads_Control;
    public SystemDialog System_Dialog;
    public AdsBtnGroup AdsBtn_Group;
    AudioControl SE_Control;

    AdmobManager Admob_Manager;

    private bool IsTest;//是否為測試

    // Use this for initialization
    void Start()
    {
        Fade_Manager = FindObjectOfType<FadeManager>();
        LocalData_Manager = FindObjectOfType<LocalDataManager>();
        BGM_Control = FindObjectOfType<BGMControl>();
        SE_Control = FindObjectOfType<AudioControl>();
        Admob_Manager = FindObjectOfType<AdmobManager>();
        Story_Manager = FindObjectOfType<StoryManager>();
        Ads_Control = FindObjectOfType<AdsControl>();
        System_Dialog = FindObjectOfType<SystemDialog>();
        //嘗試讀取


        ProgressBar_Control.SetValue(LocalData_Manager.Player_Data.XP, LocalData_Manager.XP_Arr[LocalData_Manager.Player_Data.Chapter]);
        //嘗試回復數據
        Value = LocalData_Manager.GetProgress();
        // Restoring a save at full progress shows the continue button immediately, matching what
        // Click does when a chapter completes.
        if (Value >= 1)
        {
            AD_BtnGroup.SetActive(false);
            ContinueBtn.SetActive(true);
        }
        this.transform.SetParent(Target.transform);

        // IsTest controls the Space and Up-arrow shortcuts in Update.
        IsTest = LocalData_Manager.IsTest;//讀取測試條件
    }
 
    // Update is called once per frame
    void Update()
    {
        if (IsAuto) {
            timer += Time.deltaTime;
            // Auto mode clicks about twice per second. The timer resets to 0 rather than
            // subtracting 0.5, so time beyond 0.5 seconds is dropped.
            if (timer > 0.5f) {
                Click();
                timer = 0;
            }
        }

        // Manual clicks still count while auto mode is on, since both paths call Click.
        if(Input.GetMouseButtonDown(0))
        {
            Click();//執行按倣
        }

        //測試功能
        if (IsTest)
        {
            if (Input.GetKey(KeyCode.Space)) {
                Click();
            }

            if(Input.GetKeyDown(KeyCode.UpArrow))
            {
                TestTurbo();
            }
        }
    }

    public void Click() {
        // Click does nothing while IsClick is false, and this one check covers auto, mouse and
        // test input alike.
        if (!IsClick) return;//不可點擊

        //提升經驗值
        LocalData_Manager.AddXP(LocalData_Manager.Level_Arr[LocalData_Manager.Player_Data.Level]);
        // Progress is re-read after AddXP. The gain comes from Level_Arr at the player's level, so
        // a higher level means a larger gain per click.
        Value = LocalData_Manager.GetProgress();
        //進度條移動
        ProgressBar_Control.SetValue(LocalData_Manager.Player_Data.XP, LocalData_Manager.XP_Arr[LocalData_Manager.Player_Data.Chapter]);
        //生成數值
        Num_Pool.GetNum(LocalData_Manager.Level_Arr[LocalData_Manager.Player_Data.Level], Target.transform.position);

        //檢查是否已達成
        if (LocalData_Manager.Player_Data.XP >= LocalData_Manager.ChapterXP_Arr[LocalData_Manager.Player_Data.StoryIndex])
        {
            // The XP target is looked up by StoryIndex, not Chapter, so each story has its own
            // target. Once it is reached, full progress clamps XP to the target, shows the
            // continue button and resets the turbo level; otherwise the next story plays.
            if (Value >= 1)
            {
                LocalData_Manager.Player_Data.XP = LocalData_Manager.ChapterXP_Arr[LocalData_Manager.Player_Data.StoryIndex];
                AD_BtnGroup.SetActive(false);
                ContinueBtn.SetActive(true);
                LocalData_Manager.ResetTurboLevel();
            }
            else {
                // IsClick and IsAuto are still cleared after this call, so clicking stays off
                // after the story starts.
                PlayStory();
            }
            // Both flags are cleared in either branch, so clicks and auto-clicks stay off until
            // other code sets IsClick again.
            IsClick = false;
            IsAuto = false;
        }

        //儲存數據
        LocalData_Manager.SaveData();
    }

    //撥放下一則故事
    public void PlayStory() {        
        // The next story is one past the saved StoryIndex, and the banner ad is hidden as it
        // starts.
        int _index = LocalData_Manager.Player_Data.StoryIndex + 1;
        Story_Manager.SetCurrentStory(_index,true);

        SE_Control.PlayAudio("se_enter");
        Admob_Manager.HideBannerAd();
    }

    public void AutoBtnClick() {        
        SetAuto();
    }

    public void ShowAutoAds()
    {        
        // SetAuto runs as the reward callback only when an ad is ready; otherwise a dialog reports
        // that no ad is available.
        if (Ads_Control.GetRewardAds()) Ads_Control.ShowRewardedAd(SetAuto);
        else NoAds();
    }

    public void SetAuto() {
        IsAuto = true;//設置自動
        AdsBtn_Group.SetAutoDisplay();

        // Closes any open dialog, since this runs either from the direct button or from an ad
        // reward.
        System_Dialog.Close();
        SE_Control.PlayAudio("se_ok");
    }

    //加速功能
    //加速功能按鍵事件
    public void TurboBtnClick() {
        SetTurbo();
    }
    //顯示加速功能廣告事件
    public void ShowTurboAds()
    {        
        // Follows the same pattern as the auto ad, with SetTurbo as the reward.
        if (Ads_Control.GetRewardAds()) Ads_Control.ShowRewardedAd(SetTurbo);
        else NoAds();
    }
    public void NoAds()
    {        
        System_Dialog.SetMessage(string.Empty, "目前無法調用廣告", 1, CloseDialog);
    }
    public void CloseDialog()
    {
        System_Dialog.Close();
    }
    //設置加速
    public void SetTurbo() {
        LocalData_Manager.TurboLevelUp();
        AdsBtn_Group.SetTurboDisplay();

        System_Dialog.Close();
        SE_Control.PlayAudio("se_ok");
    }
    /// <summary>
    /// A test-only variant triggered by the Up arrow. It does the turbo step without closing a
    /// dialog.
    /// </summary>
    public void TestTurbo()
    {
        LocalData_Manager.TurboLevelUp();
        AdsBtn_Group.SetTurboDisplay();
        SE_Control.PlayAudio("se_ok");
    }
}
