/*
 * Exercises the pages opened from Main: settings with restore and sound, sharing, the album, and
 * the diary. Unlocks are planted in PlayerPrefs before StartIn loads the scene, and reloading Main
 * makes the pages read changed prefs or platform again. AlbumAndDiaryTests checks that paging
 * stops at both ends and that only unlocked entries open.
 */
using UnityEngine;
using Xunit;

public class PageTests : GameTest
{
    [Fact]
    public void J11_RestoreRunsOnIPhoneAndIsOffOnAndroid()
    {
        StartIn("Main");
        Do("click Settings");
        // On the default platform Restore is disabled; reloading Main after switching to iPhone
        // makes the settings page read the new platform.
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
        // Turning music off mutes the child track as well, and both settings are saved for the
        // restart.
        Do("click Settings", "click SoundOff", "click MusicOff");
        Assert.True(Named("MusicChild").GetComponent<AudioSource>().mute);
        Restart();
        Do("click Start", "wait 1", "click Settings");
        // Clears the startup output so only the MusicOn click's sound is checked.
        Output();
        Do("click MusicOn");
        // Sound stays off after the restart, so the button sound is still played muted and SoundOn
        // stays at half alpha.
        Assert.Contains("Sound plays se_button (muted)", Output());
        Assert.Equal(0.5f, Named("SoundOn").GetComponent<UnityEngine.UI.Image>().color.a);
        // MusicOn unmutes the main track and the child track together.
        Assert.False(Named("Music").GetComponent<AudioSource>().mute);
        Assert.False(Named("MusicChild").GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void J24_SharePagesOpenWithTheStoreLink()
    {
        // Picture 0 must be unlocked for Story1 to open its share buttons.
        PlayerPrefs.SetInt("Picture_0_Status", 1);
        StartIn("Main");
        Do("click Share", "click Album", "click Story1", "click ShareFB", "click ShareTweet");
        string _Out = Output();
        // Both share pages are expected to append PageControl.StoreUrl to their share address.
        Assert.Contains("OpenURL: https://www.facebook.com/sharer/sharer.php?u=" + PageControl.StoreUrl, _Out);
        Assert.Contains("OpenURL: https://twitter.com/intent/tweet?url=" + PageControl.StoreUrl, _Out);
    }
}

public class AlbumAndDiaryTests : GameTest
{
    static UnityEngine.UI.Image ImageOf(string _Name)
    {
        return Named(_Name).GetComponent<UnityEngine.UI.Image>();
    }

    [Fact]
    public void J21_TheAlbumPagesItsBooksShowsLocksAndOpensPictureAndPoseInfo()
    {
        // Unlocks pictures 0 and 7 and the ch1 pose.
        PlayerPrefs.SetInt("Picture_0_Status", 1);
        PlayerPrefs.SetInt("Picture_7_Status", 1);
        PlayerPrefs.SetInt("ch1", 1);
        StartIn("Main");
        Do("click Album");
        Assert.Equal("1/8", TextOf("StoryPage"));
        Assert.Equal("Picture01", ImageOf("Story1").sprite.name);
        // A locked slot shows the Lock sprite, and clicking it opens no info.
        Assert.Equal("Lock", ImageOf("Story2").sprite.name);
        Do("click Story2");
        Assert.False(Named("PictureInfo").activeSelf);
        Do("click Story1");
        // The info and big picture sizes follow the picture; a later unlocked picture gets a
        // narrower 380-wide info image.
        Assert.Equal(new Vector2(480, 676), ImageOf("InfoPicture").rectTransform.sizeDelta);
        Assert.Equal(new Vector2(640, 900), ImageOf("BigPicture").rectTransform.sizeDelta);
        Do("click ShowBig");
        Assert.True(Named("BigPicture").activeSelf);
        Do("click CloseBig", "click CloseInfo", "swipe -200");
        Assert.Equal("2/8", TextOf("StoryPage"));
        Do("click Story2");
        Assert.Equal(new Vector2(380, 676), ImageOf("InfoPicture").rectTransform.sizeDelta);
        Do("click CloseInfo");
        // Eight AlbumNext clicks stop on page 8 of 8, so paging clamps at the last page, where
        // Story1 is hidden.
        for (int i = 0; i < 8; i++) Do("click AlbumNext");
        Assert.Equal("8/8", TextOf("StoryPage"));
        Assert.False(Named("Story1").activeSelf);

        Do("click PoseTab");
        Assert.Equal("1/2", TextOf("PosePage"));
        // Swiping back on the first pose page stays on 1/2.
        Do("swipe 200");
        Assert.Equal("1/2", TextOf("PosePage"));
        // Pose1 opens no info, while Pose4 shows its title, text and animated ch1 preview.
        Do("click Pose1");
        Assert.False(Named("AnimInfo").activeSelf);
        Do("click Pose4");
        Assert.Equal("洗臉", TextOf("PoseTitle"));
        Assert.Equal("牠用前腳洗臉。", TextOf("PoseInfo"));
        Assert.Contains("PosePreview animates ch1", Output());
        Do("click ClosePose", "click AlbumNext", "click AlbumNext");
        Assert.Equal("2/2", TextOf("PosePage"));
        Assert.True(Named("Pose2").activeSelf);
        Assert.False(Named("Pose3").activeSelf);
    }

    [Fact]
    public void J22_TheDiaryPagesUnlockedEntriesOnlyWithNamesReplaced()
    {
        // Unlocks diary entries 0 through 4 before Main loads.
        for (int i = 0; i < 5; i++) PlayerPrefs.SetInt("Diary_Status_" + i, 1);
        StartIn("Main");
        Do("click Diary");
        Assert.Equal("小明", TextOf("DiaryTitle"));
        Assert.Equal("第1篇", TextOf("DiaryDate"));
        // The player and pet names saved by StartIn are put into the entry text.
        Assert.Equal("　　今天小明和毛毛一起度過了第1個值得記住的日子。", TextOf("DiaryText"));
        Do("click DiaryPrevious");
        Assert.Equal("第1篇", TextOf("DiaryDate"));
        // Six Next clicks stop on the fifth entry, the last unlocked one, and Previous stops on
        // the first.
        for (int i = 0; i < 6; i++) Do("click DiaryNext");
        Assert.Equal("第5篇", TextOf("DiaryDate"));

        PlayerPrefs.SetInt("Diary_Status_5", 1);
        PlayerPrefs.SetInt("Diary_Status_7", 1);
        // Reloading Main makes the diary read the new unlocks; it opens on the eighth entry, and
        // Previous cannot leave it while entry index 6 stays locked.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
        Do("wait 0.1", "click Diary");
        Assert.Equal("第8篇", TextOf("DiaryDate"));
        Do("click DiaryPrevious");
        Assert.Equal("第8篇", TextOf("DiaryDate"));
    }
}
