/*
 * Plays stories and checks what they show and unlock. It covers the first story after naming, a
 * later story reached from Main and ended by holding Space, and the test rows loaded when
 * Scenes.TestStory is set. StoryPlayer types each row's text and sets the speaker name, picture
 * and music. Ending a story raises StoryIndex and writes its diary and picture unlocks into
 * PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class StoryTests : GameTest
{
    [Fact]
    public void J4_TheFirstStoryTypesItsRowsAndUnlocksDiariesZeroToFour()
    {
        Start();
        Do("click Start", "wait 1", "type PlayerName 小明", "type PetName 毛毛", "click OK", "wait 2");
        Assert.Contains("Music plays bgm_04", Output());
        Assert.Equal("4月", TextOf("Month"));
        // The player stays inactive until the date card is clicked.
        Assert.False(Named("StoryPlayer").activeSelf);
        Do("click DateCard", "wait 1.2");
        Assert.True(Named("StoryPlayer").activeSelf);
        Assert.Equal("Picture01", Named("View").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal(1f, Named("View").GetComponent<UnityEngine.UI.Image>().color.a);
        Do("wait 2");
        Assert.Equal("那天下著小雨，小明在紙箱裡發現了一隻小兔子。", TextOf("Text"));
        // A row without a speaker shows a single space as the name.
        Assert.Equal(" ", TextOf("Name"));
        Do("click Next", "click Next");
        Assert.Equal("【小明】", TextOf("Name"));
        Assert.Equal("就叫你「毛毛」吧！", TextOf("Text"));
        // The first story ends on Main with FirstStatus 2 and StoryIndex still 0, unlocking
        // diaries 0 to 4 and picture 0 only.
        Do("click Next", "click Next", "click Next", "click Next");
        Assert.Equal("Main", Scene);
        Assert.Equal(2, (int)Progress.FirstStatus);
        Assert.Equal(0, (int)Progress.StoryIndex);
        for (int i = 0; i < 5; i++) Assert.Equal(1, PlayerPrefs.GetInt("Diary_Status_" + i));
        Assert.Equal(0, PlayerPrefs.GetInt("Diary_Status_5"));
        Assert.Equal(1, PlayerPrefs.GetInt("Picture_0_Status"));
    }

    [Fact]
    public void J4_HoldingSpacePlaysALaterStoryThatRaisesStoryIndexAndUnlocksItsDiary()
    {
        StartIn("Main", 0, 4);
        // The scene change needs one more frame before holding Space can end the story.
        Find<StoryManager>().SetCurrentStory(5, true);
        Host.Frame();
        Do("hold Space 1");
        string _Out = Output();
        Assert.Contains("MusicChild plays rain", _Out);
        Assert.Equal("Main", Scene);
        // Story 5 raises StoryIndex to 5 and unlocks diary 9 and picture 5.
        Assert.Equal(5, (int)Progress.StoryIndex);
        Assert.Equal(1, PlayerPrefs.GetInt("Diary_Status_9"));
        Assert.Equal(1, PlayerPrefs.GetInt("Picture_5_Status"));
    }

    [Fact]
    public void J5_TestStoryPlaysTheTestRows()
    {
        // Writing the save as JSON skips naming, and TestStory makes Start go straight to the
        // Story scene.
        PlayerPrefs.SetString("PlayerData", "{\"PlayerName\":\"小明\",\"PetName\":\"毛毛\",\"FirstStatus\":2}");
        Scenes.TestStory = true;
        Start();
        Assert.Equal("Story", Scene);
        Do("click DateCard", "wait 3");
        Assert.Equal("測試劇情：小明與毛毛。", TextOf("Text"));
        Assert.Equal("【小明】", TextOf("Name"));
        string _Out = Output();
        Assert.Contains("Sound plays se_bell", _Out);
        Assert.Contains("Music plays bgm_04", _Out);

        // A row whose text is "n" keeps the line that is shown.
        Find<StoryPlayer>().TempStory_Data.Insert(1, new StoryData { Chapter = "n", BGM = "n", SE = "n", picture = "n", background = "n", action = -1, name = "n", text = "n", time = "n", year = "n", month = "n", day = "n" });
        Do("click Next", "wait 1");
        Assert.Equal("測試劇情：小明與毛毛。", TextOf("Text"));
    }
}
