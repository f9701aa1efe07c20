using UnityEngine;
using Xunit;

public class PageTests : GameTest
{
    [Fact]
    public void J11_RestoreRunsOnIPhoneAndIsOffOnAndroid()
    {
        StartIn("Main");
        Do("click Settings");
        Assert.False(Named("Restore").GetComponent<UnityEngine.UI.Button>().interactable);
        Application.platform = RuntimePlatform.IPhonePlayer;
        UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
        Do("wait 0.1", "click Settings", "click Restore");
        Assert.Contains("RestorePurchases continuing", Output());
    }

    [Fact]
    public void J23_SoundAndMusicSettingsAreKeptAcrossARestart()
    {
        StartIn("Main");
        Do("click Settings", "click SoundOff", "click MusicOff");
        Restart();
        Do("click Start", "wait 1", "click Settings");
        Output();
        Do("click MusicOn");
        Assert.Contains("Sound plays se_button (muted)", Output());
        Assert.Equal(0.5f, Named("SoundOn").GetComponent<UnityEngine.UI.Image>().color.a);
        Assert.False(Named("Music").GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void J24_SharePagesOpenWithTheStoreLink()
    {
        PlayerPrefs.SetInt("Picture_0_Status", 1);
        StartIn("Main");
        Do("click Share", "click Album", "click Story1", "click ShareFB", "click ShareTweet");
        string _Out = Output();
        Assert.Contains("OpenURL: https://www.facebook.com/sharer/sharer.php?u=" + PageControl.StoreUrl, _Out);
        Assert.Contains("OpenURL: https://twitter.com/intent/tweet?url=" + PageControl.StoreUrl, _Out);
    }
}
