using CodeStage.AntiCheat.Examples;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveDataTests
{
    public SaveDataTests()
    {
        Host.Reset();
    }

    [Fact]
    public void J29_ProgressSurvivesANewLocalDataManager()
    {
        var _First = new GameObject("Data").AddComponent<LocalDataManager>();
        Host.Frame();
        _First.SetName("Amy", "Momo");
        _First.AddXP(7);
        _First.StoryIndexUp();

        Assert.Contains("\"XP\":7", PlayerPrefs.GetString("PlayerData"));
        var _Second = new GameObject("Data2").AddComponent<LocalDataManager>();
        Host.Frame();
        Assert.True(_Second.IsLoadOver);
        Assert.Equal("Amy", _Second.Player_Data.PlayerName);
        Assert.Equal("Momo", _Second.Player_Data.PetName);
        Assert.Equal(7, (int)_Second.Player_Data.XP);
        Assert.Equal(1, (int)_Second.Player_Data.StoryIndex);
    }

    [Fact]
    public void J30_RotatorTurnsItsObjectAboutYBySpeedPerSecond()
    {
        var _Rotator = new GameObject("Cube").AddComponent<ActRotatorExample>();
        _Rotator.speed = 30;
        Host.Frames(1f);
        Assert.Equal(30f, _Rotator.transform.eulerAngles.y, 3);
        Assert.Equal(0f, _Rotator.transform.eulerAngles.x);
    }
}
