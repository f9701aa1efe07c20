/*
 * Picks a ready ad provider from Ads_Arr and forwards show requests to it. The readiness checks
 * store the chosen provider's position in Index, and the show methods use that Index, so a check
 * must come before each show. When the player has bought ad removal, the checks report ready and
 * the callbacks run at once without any ad.
 */
using UnityEngine;
using UnityEngine.Events;

public class AdsControl : m_Singleton
{
    private LocalDataManager Local_Data;
    public AdsClass[] Ads_Arr;//其他平台需要加上Ads_Arr
    private int Index;

    //Remove
    private bool IsRemoveAds;

    void Start()
    {
        IsLoadOver = true;
    }
    /// <summary>
    /// Returns true at once for ad-free players. Otherwise Index is set to the first provider whose
    /// GetAdsReady is true, and it keeps its previous value when none is ready.
    /// </summary>
    public bool GetRewardAds()
    {
        if (GetIsRemoveAdsStatus())
            return true;

        bool _Ready = false;
        for (int i = 0; i < Ads_Arr.Length; i++)
        {
            if (Ads_Arr[i].GetAdsReady())
            {
                Index = i;
                _Ready = true;
                break;
            }
        }
        return _Ready;
    }

    public bool GetInterstitialAds()
    {
        if (GetIsRemoveAdsStatus())
            return true;

        bool _Ready = false;
        for (int i = 0; i < Ads_Arr.Length; i++)
        {
            if (Ads_Arr[i].GetInterstitialAdsReady())
            {
                Index = i;
                _Ready = true;
                break;
            }
        }
        return _Ready;
    }

    public void Test()
    {
        ShowRewardedAd(TestAction);
    }

    public void TestAction()
    {
        print("測試用獎勵");
    }
    /// <summary>
    /// Ads_Arr[Index] is whichever provider the last readiness check chose, or element 0 if no
    /// check has found one yet.
    /// </summary>
    public void ShowRewardedAd(UnityAction _Action)
    {
        if (!GetIsRemoveAdsStatus()) Ads_Arr[Index].ShowRewardedAd(_Action);
        else
        {
            // A temporary event runs the action at once, without the 0.75 second delay of the ad
            // path.
            UnityEvent _Event = new UnityEvent();
            _Event.AddListener(_Action);
            _Event.Invoke();
            _Event.RemoveAllListeners();
        }
    }
    public void ShowInterstitialAd(UnityAction _Action)
    {
        if (!GetIsRemoveAdsStatus())
            Ads_Arr[Index].ShowInterstitialAd(_Action);
        else
        {
           
            UnityEvent _Event = new UnityEvent();
            _Event.AddListener(_Action);
            _Event.Invoke();
            _Event.RemoveAllListeners();
        }
    }
    public void IAPRemoveAds()
    {
        if (Local_Data == null)
        {
            Local_Data = FindObjectOfType<LocalDataManager>();
        }
        // The flag is saved before the banner is destroyed, so later banner loads and readiness
        // checks already see ads as removed.
        Local_Data.Player_Data.IsRemoveAds = 1;
        Local_Data.SaveData();
        AdmobManager AdsScr = FindObjectOfType<AdmobManager>();
        AdsScr.DestroyBannerAd();
    }
    public bool GetIsRemoveAdsStatus()
    {
        if (Local_Data == null)
        {
            Local_Data = FindObjectOfType<LocalDataManager>();
        }
        return Local_Data.Player_Data.IsRemoveAds == 1;
    }
}
