/*
 * Opens and closes the pages in Page_List by their position in the list. While a page is open it
 * shows a mask and hides the Player object. It can also open a share link to the store listing.
 */
using System.Collections.Generic;
using UnityEngine;

public class PageControl : MonoBehaviour
{
    AudioControl SE_Control;
    public GameObject Player;
    public GameObject PageMask;
    public List<PageClass> Page_List = new List<PageClass>();
    /// <summary>The store listing that every share page links to.</summary>
    public const string StoreUrl = "https://play.google.com/store/apps/details?id=com.Torronor.The_Rabbit_with_you";

    private void Start()
    {
        SE_Control = FindObjectOfType<AudioControl>();
    }

    public void OpentPage(int _Index)
    {
        // The page's own Init is relied on to activate the page; DiaryPage and PicturePage both do
        // this.
        Page_List[_Index].Init();
        PageMask.SetActive(true);
        Player.SetActive(false);
        SE_Control.PlayAudio("se_button");
    }

    public void ClosePage(int _Index)
    {
        Page_List[_Index].gameObject.SetActive(false);
        PageMask.SetActive(false);
        SE_Control.PlayAudio("se_close");
        Player.SetActive(true);
    }

    public void ShareFB()
    {
        // The store URL is appended as it is, with no encoding.
        string _url = "https://www.facebook.com/sharer/sharer.php?u=" + StoreUrl;
        Application.OpenURL(_url);
    }
}
