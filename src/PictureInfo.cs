/*
 * The detail panel for a gallery picture. ShowInfo copies the picture's sprite into a sized
 * preview and a full-size image. The big-image view hides the ad banner and the ad object, and
 * closing it shows them again. The share buttons open the store link through a web share page.
 */
using UnityEngine;
using UnityEngine.UI;
public class PictureInfo : MonoBehaviour
{
    public Image      Img;
    public GameObject BigImg_Obj;
    public Image      Big_Img;
    private AudioControl SE_Control;
    private AdmobManager Admob_Manager;
    public GameObject AdsObj;

    public void ShowInfo(PictureClass _Data)
    {
        if(Admob_Manager==null)
        {
            Admob_Manager = FindObjectOfType<AdmobManager>();
        }

        if (SE_Control == null)
        {
            SE_Control = FindObjectOfType<AudioControl>();
        }
        SE_Control.PlayAudio("se_button");
        Img.sprite = _Data.Img.sprite;
        print("寬:" + Img.sprite.texture.width);
        print("高:" + Img.sprite.texture.height);
        // A texture 640 pixels wide gets a 480 by 676 frame, and any other width gets 380 by 676.
        if (Img.sprite.texture.width==640)
        {
            Img.rectTransform.sizeDelta =new Vector2(480, 676);
        }
        else
        {
            Img.rectTransform.sizeDelta = new Vector2(380,676);
        }
       
        Big_Img.sprite = _Data.Img.sprite;
        Big_Img.SetNativeSize();
        gameObject.SetActive(true);
    }
    public void Close()
    {
        gameObject.SetActive(false);
        // SE_Control and Admob_Manager are looked up only in ShowInfo, so Close and the big-image
        // methods depend on ShowInfo having run first.
        SE_Control.PlayAudio("se_close");
    }
    public void ShowBigImg()
    {
        BigImg_Obj.SetActive(true);
        Admob_Manager.HideBannerAd();
        AdsObj.SetActive(false);
        SE_Control.PlayAudio("se_button");
    }

    public void CloseBigImg()
    {
        BigImg_Obj.SetActive(false);
        Admob_Manager.ShowBannerAd();
        AdsObj.SetActive(true);
        SE_Control.PlayAudio("se_close");
    }

    public void ShareToFB()
    {
        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + PageControl.StoreUrl);
    }
    public void ShareTweet()
    {
        Application.OpenURL("https://twitter.com/intent/tweet?url=" + PageControl.StoreUrl);
    }
}
