/*
 * Plays the ending and its exit paths. It checks the fade-in, the captioned cross-fading pictures,
 * and Skip unlocking every picture and resetting progress. It also checks that the rabbit button
 * on Logo leads to Main, which announces the album only once.
 */
using UnityEngine;
using Xunit;

public class EndTests : GameTest
{
    [Fact]
    public void J25_TheEndingFadesInCrossFadesCaptionedPicturesAndSkipResetsWithTheAllEndFlag()
    {
        // Chapter 4, story index 23 and 500 XP make Continue lead to the End scene instead of a
        // story.
        StartIn("Main", 4, 23, 500);
        Do("click Continue", "wait 0.1");
        Assert.Equal("End", Scene);
        Do("wait 2");
        Assert.Equal(0f, Named("EndFade").GetComponent<UnityEngine.UI.Image>().color.a);
        Do("wait 1");
        Assert.Equal("那一年的雨天，\n我們相遇了。", Named("Caption").GetComponent<TextMesh>().text);
        Assert.Equal("Picture23", Named("ImageB").GetComponent<SpriteRenderer>().sprite.name);
        Do("wait 3");
        // Each cross-fade moves the outgoing picture to ImageA and puts the next one in ImageB.
        Assert.Equal("Picture24", Named("ImageB").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Picture23", Named("ImageA").GetComponent<SpriteRenderer>().sprite.name);
        Do("click Skip", "wait 1");
        Assert.Equal("Logo", Scene);
        // Skip marks all 24 pictures unlocked, sets IsAllEnd, and zeroes StoryIndex and
        // FirstStatus before returning to Logo.
        for (int i = 0; i < 24; i++) Assert.Equal(1, PlayerPrefs.GetInt("Picture_" + i + "_Status"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsAllEnd"));
        Assert.Equal(1, (int)Progress.IsAllEnd);
        Assert.Equal(0, (int)Progress.StoryIndex);
        Assert.Equal(0, (int)Progress.FirstStatus);
    }

    [Fact]
    public void J26_AfterTheEndingTheRabbitButtonGoesToMainWhichTellsOfTheAlbumOnce()
    {
        StartIn("End");
        Do("click Skip", "wait 1", "click Rabbit", "wait 1");
        Assert.Equal("Main", Scene);
        Assert.Equal("最終劇情相簿已解鎖。", TextOf("DialogInfo"));
        Do("click DialogOK");
        Assert.False(Named("Dialog").activeSelf);
        // IsAllEnd is cleared once the dialog is shown, so reloading Main opens no dialog.
        Assert.Equal(0, (int)Progress.IsAllEnd);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
        Do("wait 0.1");
        Assert.False(Named("Dialog").activeSelf);
    }
}
