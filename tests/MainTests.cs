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
