/*
 * Checks that saved progress and names survive a restart, and that the rotator example turns its
 * object. Test parallelization is disabled for the assembly because every test swaps the shared
 * Console.Out, host and PlayerPrefs file.
 */
using CodeStage.AntiCheat.Examples;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveDataTests : GameTest
{
    [Fact]
    public void J29_ProgressSavedAsJsonSurvivesARestartAndNamesCanBeSetApart()
    {
        StartIn("Main", 1, 7, 42);
        Find<LocalDataManager>().SetPlayerName("阿花");
        Find<LocalDataManager>().SetPetName("小白");
        // Progress is stored as JSON under PlayerData, and Restart reloads it from the same file.
        Assert.Contains("\"StoryIndex\":7", PlayerPrefs.GetString("PlayerData"));
        Restart();
        Assert.Equal("阿花", Progress.PlayerName);
        Assert.Equal("小白", Progress.PetName);
        Assert.Equal(1, (int)Progress.Chapter);
        Assert.Equal(7, (int)Progress.StoryIndex);
        Assert.Equal(42, (int)Progress.XP);
    }

    [Fact]
    public void J30_RotatorTurnsItsObjectAboutYBySpeedPerSecond()
    {
        var _Rotator = new GameObject("Cube").AddComponent<ActRotatorExample>();
        _Rotator.speed = 30;
        // One frame of one second at speed 30 turns the object 30 degrees about Y and leaves X at
        // 0.
        Host.Frames(1f);
        Assert.Equal(30f, _Rotator.transform.eulerAngles.y, 3);
        Assert.Equal(0f, _Rotator.transform.eulerAngles.x);
    }
}
