/*
 * Holds the player's progress record and stores it as JSON under the "PlayerData" key of
 * ObscuredPrefs. Each setter changes one field of Player_Data and saves at once, so callers need
 * no separate save step. Start loads the saved record first. It then builds ChapterXP_Arr from
 * XP_Arr and Chapter_Arr, with one XP threshold for each step of each chapter. GameOver also
 * writes a plain PlayerPrefs flag that the title screen reads.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;

public class LocalDataManager : m_Singleton
{
    public bool IsTest = false;
    public PlayerData Player_Data = new PlayerData();
    PlayerSaveData PlayerSave_Data = new PlayerSaveData();
    public int[] Level_Arr = { 1, 2, 4, 6, 8, 10 };

    public int[] XP_Arr = { 100, 200, 300, 400, 500 };
    public int[] Chapter_Arr = { 6, 6, 5, 6 ,1};

    public List<int> ChapterXP_Arr = new List<int>();

    public void Start()
    {
        // IsLoadOver stays false until GetData finishes, and GetData ends by setting it true.
        IsLoadOver = false;
        GetData();
        for (int i = 0; i < Chapter_Arr.Length; i++)
        {
            for (int j = 1; j < Chapter_Arr[i] + 1; j++)
            {
                // The multiplication comes first, so the last threshold is the chapter total. With
                // XP_Arr[i] = 100 and 6 steps, they are 16, 33, 50, 66, 83 and 100.
                ChapterXP_Arr.Add(XP_Arr[i] * j / Chapter_Arr[i]);
            }
        }
    }

    public void SetFirstStatus(int _Value)
    {
        Player_Data.FirstStatus = _Value;
        SaveData();
    }

    public float GetProgress()
    {
        // Returns the fraction of the current chapter's XP target reached. With XP 150 in chapter
        // 1 this is 150 / 200 = 0.75. LevelUp caps Chapter at 4, the last index of XP_Arr.
        return Player_Data.XP / (float)XP_Arr[Player_Data.Chapter];
    }

    public void SetName(string _PlayerName,string _PetName)
    {
        Player_Data.PlayerName = _PlayerName;
        Player_Data.PetName = _PetName;
        SaveData();
    }

    public void SetPlayerName(string _Name)
    {
        Player_Data.PlayerName = _Name;
        SaveData();
    }

    public void SetPetName(string _Name)
    {
        Player_Data.PetName = _Name;
        SaveData();
    }

    public void AddXP(int _Value)
    {
        Player_Data.XP += _Value;
        SaveData();
    }

    public void StoryIndexUp()
    {
        Player_Data.StoryIndex++;
        SaveData();
    }

    public void LevelUp()
    {
        // XP restarts at 0 for each chapter, and Chapter never goes above 4.
        Player_Data.XP = 0;
        Player_Data.Chapter++;

        if(Player_Data.Chapter >= 4)
        {
            Player_Data.Chapter = 4;
        }
        SaveData();
    }

    public void ResetTurboLevel()
    {
        Player_Data.Level = 0;
        SaveData();
    }

    public void TurboLevelUp()
    {
        // The level only climbs and is held at 5 once it gets there.
        Player_Data.Level++;

        if (Player_Data.Level >= 5)
        {
            Player_Data.Level = 5;
        }
        SaveData();
    }

    public void SaveData()
    {
        // Player_Data is copied into the save record first. That record, not Player_Data itself,
        // is what gets serialized.
        PlayerSave_Data.SetData(Player_Data);

        var _data = JsonMapper.ToJson(PlayerSave_Data);
        ObscuredPrefs.SetString("PlayerData", _data);
    }

    public void GetData()
    {
        var _data = ObscuredPrefs.GetString("PlayerData");
        // An empty string means nothing was saved yet, so the default PlayerData is kept.
        if (_data.Length>0)
        {
            Player_Data = JsonMapper.ToObject<PlayerData>(_data);
        }

        IsLoadOver = true;
    }

    public void SaveStoryData()
    {

    }

    public void GameOver()
    {
        // Progress is wiped to a fresh record, and only the all-end flag is set on it.
        Player_Data = new PlayerData();
        Player_Data.IsAllEnd = 1;
        PlayerPrefs.SetInt("IsAllEnd",1);
        SaveData();
    }

    public void DialogLookOver()
    {
        Player_Data.IsAllEnd = 0;
        SaveData();
    }

    private void SaveCurrentDay()
    {
        string stampToday = DateTimeToStamp(DateTime.Now).ToString();
        ObscuredPrefs.SetString("CurrentDay",stampToday);
    }

    int DateTimeToStamp(System.DateTime time)
    {
        System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // Counts whole seconds since the Unix epoch, taken as local time, and truncates the result
        // to int.
        return (int)(time - startTime).TotalSeconds;
    }

    private DateTime StampToDateTime(string timeStamp)
    {
        DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Appending seven zeros multiplies the seconds by 10,000,000, which is the number of ticks
        // in one second. For example "60" becomes 600000000 ticks, a span of 60 seconds.
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        return dateTimeStart.Add(toNow);
    }
}
