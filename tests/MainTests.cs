/*
 * Checks tapping, chapter steps and the Main screen's controls by setting saved progress with
 * StartIn and then tapping or clicking. XP thresholds come from LocalDataManager's ChapterXP_Arr,
 * and the chapter's last step stops on Continue instead of playing a story. Level rises with
 * Turbo, and each level sets how much XP a tap adds. The last test checks that the thresholds and
 * per-chapter totals agree.
 */
using UnityEngine;
using Xunit;

public class MainTests : GameTest
{
    [Fact]
    public void J6_ATapAddsXPShowsItAndSavesItAndTheThresholdPlaysTheNextStory()
    {
        StartIn("Main");
        // At level 0 a tap adds 1 XP, shown as 1/100 with the slider at 0.01, and the save is
        // written at once.
        Do("tap");
        Assert.Equal(1, (int)Progress.XP);
        Assert.Equal("1/100", TextOf("Progress"));
        Assert.Equal(0.01f, Named("ProgressBar").GetComponent<UnityEngine.UI.Slider>().value, 4);
        Assert.Equal("+1", TextOf("Num(Clone)"));
        Assert.Contains("\"XP\":1", PlayerPrefs.GetString("PlayerData"));
        // 15 plus one tap reaches 16, the first entry of ChapterXP_Arr, so the story with index 1
        // plays.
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
        // Story index 5 is chapter 0's last step, whose threshold is the chapter total of 100;
        // TurboLevelUp raises Level to 1 first.
        StartIn("Main", 0, 5, 95);
        Find<LocalDataManager>().TurboLevelUp();
        Do("tap");
        Assert.Equal("Main", Scene);
        Assert.False(Named("Continue").activeSelf);
        Progress.XP = 99;
        // Reaching 100 shows Continue, hides the ads group and resets Level to 0, with XP ending
        // at exactly 100 and no story played.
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
        // XP already at 100 shows Continue as soon as Main loads.
        StartIn("Main", 0, 5, 100);
        Assert.True(Named("Continue").activeSelf);
        Do("click Continue", "wait 0.1");
        Assert.Equal("Story", Scene);
        Assert.Equal(6, Find<StoryManager>().Current_Story.StoryIndex);
        // After story 6 ends, the chapter rises to 1 and XP restarts at 0 while StoryIndex keeps
        // 6.
        Do("click DateCard", "wait 1.1", "hold Space 1");
        Assert.Equal("Main", Scene);
        Assert.Equal(1, (int)Progress.Chapter);
        Assert.Equal(0, (int)Progress.XP);
        Assert.Equal(6, (int)Progress.StoryIndex);
        Assert.Equal("第二章", TextOf("Chapter"));
    }
}

public class MainScreenTests : GameTest
{
    [Fact]
    public void J9_TurboRaisesTheLevelToFiveWithItsLightsAndTapsFollowLevelArr()
    {
        StartIn("Main");
        // Each Turbo click waits through its rewarded video before Level rises, and each level
        // lights its lamp.
        Do("click Turbo", "wait 0.8", "click Turbo", "wait 0.8");
        Assert.Equal(2, (int)Progress.Level);
        Assert.True(Named("TurboLight2").activeSelf);
        Assert.False(Named("TurboLight3").activeSelf);
        Do("tap");
        // At level 2 one tap adds 4 XP; at level 5 it adds 10, taking XP from 4 to 14.
        Assert.Equal(4, (int)Progress.XP);
        Do("click Turbo", "wait 0.8", "click Turbo", "wait 0.8", "click Turbo", "wait 0.8");
        Assert.Equal(5, (int)Progress.Level);
        Assert.True(Named("TurboLight5").activeSelf);
        Assert.False(Named("Turbo").GetComponent<UnityEngine.UI.Button>().interactable);
        // Level 5 is the cap: Turbo is disabled and a further TurboLevelUp leaves the level at 5.
        Find<LocalDataManager>().TurboLevelUp();
        Assert.Equal(5, (int)Progress.Level);
        Do("tap");
        Assert.Equal(14, (int)Progress.XP);
    }

    [Fact]
    public void J17_TheMainScreenShowsTheChapterItsBarStyleAndItsActions()
    {
        // Chapter index 2 shows the third chapter's title and Bar1, with action 3 usable and
        // action 4 absent.
        StartIn("Main", 2, 12);
        Assert.Equal("第三章", TextOf("Chapter"));
        Assert.Equal("Bar1", Named("BarBackground").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal(new Vector3(-30, 14, 0), Named("FillArea").transform.localPosition);
        Assert.True(Named("Action3").activeSelf && Named("Action3").GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.False(Named("Action4").activeSelf);

        // At chapter 3, story 22, the bar becomes Bar2 and action 4 is present but disabled.
        StartIn("Main", 3, 22);
        Assert.Equal("Bar2", Named("BarBackground").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.True(Named("Action4").activeSelf);
        Assert.False(Named("Action4").GetComponent<UnityEngine.UI.Button>().interactable);
    }

    [Fact]
    public void J20_APageOpensWithTheMaskHidesTheRabbitSoTapsDoNotCountAndClosesBack()
    {
        StartIn("Main");
        // The open page masks the screen and hides the rabbit, so a tap adds no XP until the page
        // closes.
        Do("click Diary");
        Assert.True(Named("PageMask").activeSelf);
        Assert.True(Named("DiaryPage").activeSelf);
        Assert.False(Named("Rabbit").activeSelf);
        Do("tap");
        Assert.Equal(0, (int)Progress.XP);
        Do("click CloseDiary");
        Assert.False(Named("PageMask").activeSelf);
        Assert.False(Named("DiaryPage").activeSelf);
        Do("tap");
        Assert.Equal(1, (int)Progress.XP);
    }

    [Fact]
    public void J27_HoldingSpaceFiveSecondsOnTheLogoTurnsOnTestModeForMain()
    {
        Start();
        Find<LocalDataManager>().SetFirstStatus(2);
        // The two holds together pass five seconds on the Logo screen, which turns on test mode.
        Do("hold Space 4", "hold Space 1.1");
        Assert.True(Find<LocalDataManager>().IsTest);
        // In test mode on Main, a short Space hold adds 12 XP and an UpArrow hold raises the level
        // by one.
        Do("click Start", "wait 1", "hold Space 0.2");
        Assert.Equal(12, (int)Progress.XP);
        Do("hold UpArrow 0.2");
        Assert.Equal(1, (int)Progress.Level);
    }

    [Fact]
    public void ChapterThresholdsEndAtEachChapterTotalAndTheChapterStopsAtFour()
    {
        Start();
        LocalDataManager _Data = Find<LocalDataManager>();
        // Chapter 0's six steps split its 100 XP into 16, 33, 50, 66, 83 and 100.
        Assert.Equal(new[] { 16, 33, 50, 66, 83, 100 }, _Data.ChapterXP_Arr.GetRange(0, 6));
        int _End = 0;
        // Summing Chapter_Arr gives the index just past each chapter's last step; for example, a
        // first chapter of 6 steps gives _End 6, so ChapterXP_Arr[5] must equal XP_Arr[0].
        for (int i = 0; i < _Data.Chapter_Arr.Length; i++)
        {
            _End += _Data.Chapter_Arr[i];
            Assert.Equal(_Data.XP_Arr[i], _Data.ChapterXP_Arr[_End - 1]);
        }
        // LevelUp at chapter 4 keeps the chapter at 4.
        _Data.Player_Data.Chapter = 4;
        _Data.LevelUp();
        Assert.Equal(4, (int)Progress.Chapter);
    }
}
