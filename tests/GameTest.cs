using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts each test from an empty engine and store, plays through the example's scenes and keeps
/// what the game writes.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter Console_Out = Console.Out;
    readonly StringWriter Out = new StringWriter();
    readonly string PrefsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

    protected GameTest()
    {
        Host.Reset();
        PlayerPrefs.FilePath = PrefsFile;
        Scenes.TestStory = false;
        Console.SetOut(Out);
    }

    public void Dispose()
    {
        Console.SetOut(Console_Out);
        File.Delete(PrefsFile);
    }

    /// <summary>Quits and starts again with the saved PlayerPrefs.</summary>
    protected void Restart()
    {
        Host.Reset();
        PlayerPrefs.FilePath = PrefsFile;
        Start();
    }

    /// <summary>What the game wrote since the last call.</summary>
    protected string Output()
    {
        string _Text = Out.ToString();
        Out.GetStringBuilder().Clear();
        return _Text;
    }

    protected static void Start()
    {
        Player.Start();
        Host.Frames(1);
    }

    protected static void Do(params string[] _Lines)
    {
        foreach (string _Line in _Lines) Player.Run(_Line);
    }

    protected static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static GameObject Named(string _Name)
    {
        return Host.Objects.First(o => o.name == _Name);
    }

    protected static string TextOf(string _Name)
    {
        return Named(_Name).GetComponent<UnityEngine.UI.Text>().text;
    }

    protected static PlayerData Progress
    {
        get { return Find<LocalDataManager>().Player_Data; }
    }

    /// <summary>Starts, sets the saved progress, then loads the scene as the game would.</summary>
    protected static void StartIn(string _Scene, int _Chapter = 0, int _StoryIndex = 0, int _XP = 0)
    {
        Start();
        LocalDataManager _Data = Find<LocalDataManager>();
        _Data.SetName("小明", "毛毛");
        _Data.Player_Data.FirstStatus = 2;
        _Data.Player_Data.Chapter = _Chapter;
        _Data.Player_Data.StoryIndex = _StoryIndex;
        _Data.Player_Data.XP = _XP;
        _Data.SaveData();
        SceneManager.LoadScene(_Scene);
        Host.Frames(1);
    }
}
