using UnityEngine;
using Xunit;

public class MainTests : GameTest
{
    [Fact]
    public void J6_ATapAddsXPShowsItAndSavesItAndTheThresholdPlaysTheNextStory()
    {
        StartIn("Main");
        Do("tap");
        Assert.Equal(1, (int)Progress.XP);
        Assert.Equal("1/100", TextOf("Progress"));
        Assert.Equal(0.01f, Named("ProgressBar").GetComponent<UnityEngine.UI.Slider>().value, 4);
        Assert.Equal("+1", TextOf("Num(Clone)"));
        Assert.Contains("\"XP\":1", PlayerPrefs.GetString("PlayerData"));
        Progress.XP = 15;
        Do("tap", "wait 0.1");
        Assert.Equal("Story", Scene);
        Assert.Equal(1, Find<StoryManager>().Current_Story.StoryIndex);
    }
}

public class ChapterTests : GameTest
{
    [Fact]
    public void J6_TheLastStepOfAChapterShowsContinueAndResetsTurboInsteadOfPlayingAStory()
    {
        StartIn("Main", 0, 5, 95);
        Find<LocalDataManager>().TurboLevelUp();
        Do("tap");
        Assert.Equal("Main", Scene);
        Assert.False(Named("Continue").activeSelf);
        Progress.XP = 99;
        Do("tap");
        Assert.Equal("Main", Scene);
        Assert.True(Named("Continue").activeSelf);
        Assert.False(Named("AdsGroup").activeSelf);
        Assert.Equal(0, (int)Progress.Level);
        Assert.Equal(100, (int)Progress.XP);
    }

    [Fact]
    public void J7_ContinuePlaysTheNextStoryThenRaisesTheChapter()
    {
        StartIn("Main", 0, 5, 100);
        Assert.True(Named("Continue").activeSelf);
        Do("click Continue", "wait 0.1");
        Assert.Equal("Story", Scene);
        Assert.Equal(6, Find<StoryManager>().Current_Story.StoryIndex);
        Do("click DateCard", "wait 1.1", "hold Space 1");
        Assert.Equal("Main", Scene);
        Assert.Equal(1, (int)Progress.Chapter);
        Assert.Equal(0, (int)Progress.XP);
        Assert.Equal(6, (int)Progress.StoryIndex);
        Assert.Equal("第二章", TextOf("Chapter"));
    }
}
