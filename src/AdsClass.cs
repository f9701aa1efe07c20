/*
 * Base class for ad providers. It holds the ad IDs, the test flag, a readiness flag and one
 * pending callback in Unity_Event. Subclasses override the readiness and show methods, and call
 * GetRewarded when an ad should pay out.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class AdsClass : MonoBehaviour
{
    public string Android_AdId;
    public string Ios_AdId;
    public string VideoId;
    public UnityEvent Unity_Event = new UnityEvent();

    //測試環境的變數
    public bool IsTest;
    public bool IsReady;
    public virtual bool GetAdsReady()
    {
        return IsReady;
    }

    public virtual bool GetInterstitialAdsReady()
    {
        return IsReady;
    }
    public virtual void ShowRewardedAd( UnityAction _Action){ }
    public virtual void ShowInterstitialAd(UnityAction _Action) { }

    /// <summary>
    /// IsReady is cleared at once, while the callback fires only after the coroutine's wait.
    /// </summary>
    public void GetRewarded()
    {
        StartCoroutine(RunEvent());
        IsReady = false;
    }
    public IEnumerator RunEvent()
    {
        // The 0.75 second wait delays the callback. Clearing the listeners afterwards makes each
        // stored action fire once.
        yield return new WaitForSeconds(0.75f);
        Unity_Event.Invoke();
        Unity_Event.RemoveAllListeners();
    }
}
