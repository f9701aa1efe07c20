/*
 * Checks startup and the Start button. Singletons are activated in order on the first frame once
 * each has loaded, and saved state decides the start screen's look. FirstStatus routes Start to
 * naming, story or Main. The naming tests expect both names to be saved, and an empty name to open
 * a dialog that leaves FirstStatus at 0.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void J1_StartLoadsTheSingletonsInOrderAndTheChaptersThenFadesIn()
    {
        // Before the first frame only LocalDataManager is active; the other singletons turn on
        // during Host.Frames once they load.
        Player.Start();
        Assert.True(Named("LocalDataManager").activeSelf);
        Assert.False(Named("StoryManager").activeSelf || Named("AdsControl").activeSelf);
        Host.Frames(1);
        SingletonObject _Singleton = Find<SingletonObject>();
        Assert.True(_Singleton.IsLoadOver());
        Assert.All(_Singleton.Singleton_arr, s => Assert.True(s.IsLoadOver && s.gameObject.activeSelf));
        // Loading builds 24 chapter stories and 24 XP thresholds, one per story.
        Assert.Equal(24, Find<StoryManager>().ChapterStory_List.Count);
        Assert.Equal(24, Find<LocalDataManager>().ChapterXP_Arr.Count);
        Assert.False(Named("FadeMask").activeSelf);
        Assert.False(Named("Rabbit").activeSelf);
    }

    [Fact]
    public void J1_AfterAnEndingTheRabbitButtonShowsAndStartGetsTheReplaySprite()
    {
        // A saved IsAllEnd flag shows the rabbit button and swaps Start to the replay sprite.
        PlayerPrefs.SetInt("IsAllEnd", 1);
        Start();
        Assert.True(Named("Rabbit").activeInHierarchy);
        Assert.Equal("Replay", Named("Start").GetComponent<Image>().sprite.name);
    }

    [Theory]
    [InlineData(0, "Name")]
    [InlineData(1, "Story")]
    [InlineData(2, "Main")]
    public void J2_StartButtonRoutesByFirstStatus(int _FirstStatus, string _Scene)
    {
        Start();
        Find<LocalDataManager>().SetFirstStatus(_FirstStatus);
        Output();
        Do("click Start", "wait 1");
        Assert.Equal(_Scene, Scene);
        // Only the naming route plays bgm_02.
        Assert.Equal(_FirstStatus == 0, Output().Contains("Music plays bgm_02"));
    }

    [Fact]
    public void J3_NamingSavesBothNamesAndPlaysTheFirstStory()
    {
        Start();
        Do("click Start", "wait 1", "type PlayerName 小明", "type PetName 毛毛", "click OK", "wait 1");
        Assert.Equal("Story", Scene);
        Assert.Equal("小明", Progress.PlayerName);
        Assert.Equal("毛毛", Progress.PetName);
        Assert.Equal(1, (int)Progress.FirstStatus);
        Assert.Contains("\"PetName\":\"\\u6BDB\\u6BDB\"", PlayerPrefs.GetString("PlayerData"));
    }

    [Fact]
    public void J3_AnEmptyNameOpensTheDialogAndItsButtonClosesIt()
    {
        Start();
        // Leaving the pet name empty opens the dialog and keeps the Name scene, with FirstStatus
        // still 0.
        Do("click Start", "wait 1", "type PlayerName 小明", "click OK");
        Assert.Equal("Name", Scene);
        Assert.True(Named("Dialog").activeSelf);
        Assert.Equal("不可低於一個字元", TextOf("DialogInfo"));
        Do("click DialogOK");
        Assert.False(Named("Dialog").activeSelf);
        Assert.False(Named("DialogMask").activeSelf);
        Assert.Equal(0, (int)Progress.FirstStatus);
    }
}
