/*
 * Checks the rabbit's animations on Main by reading the animation names the game writes and the
 * state of its objects. Actions play and return to Idle, the rabbit wanders on a timer, becomes
 * sick from story 22, and the Photo button saves the current pose.
 */
using UnityEngine;
using Xunit;

public class RabbitTests : GameTest
{
    [Fact]
    public void J18_AnActionPlaysAndReturnsToIdleWhenItEnds()
    {
        StartIn("Main", 1);
        // Clears the startup output so only the action's animation is checked.
        Output();
        Do("click Action2");
        Assert.Contains("RabbitSprite animates ch2", Output());
        // The ch2 action ends within 2.1 seconds and the rabbit goes back to Idle.
        Do("wait 2.1");
        Assert.Contains("RabbitSprite animates Idle", Output());
        Assert.Equal("Idle", Find<RabbitManager>().currentAnim);
    }
}

public class RabbitLifeTests : GameTest
{
    [Fact]
    public void J18_TheRabbitWalksOrStandsEveryThreeSeconds()
    {
        StartIn("Main");
        Vector3 _Start = Named("Rabbit").transform.position;
        // After one three-second interval the rabbit has picked either running or standing.
        Do("wait 3.1");
        string _Out = Output();
        Assert.True(_Out.Contains("RabbitSprite animates Run") || _Out.Contains("RabbitSprite animates stand"));
        Do("wait 6");
        Assert.NotEqual(_Start, Named("Rabbit").transform.position);
    }

    [Fact]
    public void J18_FromStoryTwentyTwoTheRabbitIsSick()
    {
        // From story 22 the rabbit plays sick, its manager is disabled and the sprite is detached
        // from its parent.
        StartIn("Main", 3, 22);
        Assert.Contains("RabbitSprite animates sick", Output());
        Assert.False(Find<RabbitManager>().enabled);
        Assert.Null(Named("RabbitSprite").transform.parent);
    }

    [Fact]
    public void J19_APhotoSavesThePoseFlashesAndHidesTheButton()
    {
        StartIn("Main");
        Do("click Photo");
        // The photo stores the current pose name, here Idle, as 1 in PlayerPrefs, then flashes and
        // hides the button until the next action.
        Assert.Equal(1, PlayerPrefs.GetInt("Idle"));
        Assert.Contains("Sound plays TalkPhoto", Output());
        Assert.True(Find<FlashAnim>().enabled);
        Assert.False(Named("Photo").activeSelf);
        Do("wait 0.6");
        Assert.Equal(0f, Named("Flash").GetComponent<UnityEngine.UI.Image>().color.a);
        Do("click Action1");
        Assert.True(Named("Photo").activeSelf);
    }
}
