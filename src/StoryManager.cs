/*
 * Holds every chapter's story lines and tracks the current chapter. SetData loads all JSON text
 * assets under one folder into ChapterStory_List, reads each chapter's status from PlayerPrefs,
 * then selects the saved current chapter. SetCurrentStory switches to a chapter and loads the
 * Story scene, or the End scene from index 24 on. SetLookOver runs when a chapter finishes: it
 * unlocks diary entries, may level the player up and returns to Main. Background sprites are
 * loaded on demand and cached by name.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using UnityEngine.SceneManagement;

public class StoryManager : m_Singleton
{
    //Json Data
    public List<ChapterStory> ChapterStory_List = new List<ChapterStory>();

    public TextAsset[] StoryJsonData_Arr;

    //References
    private LocalDataManager Local_Data;
    private BGMControl BGM_Control;

    //Var
    private List<Sprite> StoryPic_List = new List<Sprite>();
    private List<Sprite> StoryPicNo_List = new List<Sprite>();
    private List<Sprite> StoryBackground_List = new List<Sprite>();
    //儲存當前章節
    public ChapterStory Current_Story = new ChapterStory();
    private bool IsSave;
    private int tempIndex;
    private void Start()
    {
        //初始化
        IsLoadOver = true;
        // IsLoadOver is already true from Start, so SingletonObject moves on without waiting for
        // SetData.
        BGM_Control = FindObjectOfType<BGMControl>();
        Local_Data = FindObjectOfType<LocalDataManager>();

    }
    public void SetData(string _str)
    {
        StoryJsonData_Arr = Resources.LoadAll<TextAsset>("TextAsset/Story/" + _str);
        // Chapter i is the i-th asset in the order LoadAll returns. Its status comes from the key
        // ChapterStory_<i>_Status, which reads 0 when unset.
        for (int i = 0; i < StoryJsonData_Arr.Length; i++)
        {
            ChapterStory_List.Add(new ChapterStory());
            print(StoryJsonData_Arr[i].name);
            ChapterStory_List[i].StoryData_List = JsonMapper.ToObject<List<StoryData>>(StoryJsonData_Arr[i].text);
            ChapterStory_List[i].StoryIndex = i;
            ChapterStory_List[i].Status = PlayerPrefs.GetInt("ChapterStory_" + i + "_Status");
        }

        IsLoadOver = true;
        // The saved Current_Story index (0 if never saved) must fall within the loaded list.
        GetCurrentStory();
    }

    public void SetLookOver()
    {

        // FirstStatus 1 marks the first pass: it moves to 2 and unlocks diary entries 0 to 4
        // together. Later calls run StoryIndexUp and unlock diary StoryIndex + 4; for example, a
        // StoryIndex of 3 unlocks diary 7.
        if (Local_Data.Player_Data.FirstStatus == 1)
        {
            print(" 開啟日記0~4");
            Local_Data.SetFirstStatus(2);

            PlayerPrefs.SetInt("Diary_Status_0", 1);
            PlayerPrefs.SetInt("Diary_Status_1", 1);
            PlayerPrefs.SetInt("Diary_Status_2", 1);
            PlayerPrefs.SetInt("Diary_Status_3", 1);
            PlayerPrefs.SetInt("Diary_Status_4", 1);
        }
        else
        {
            Local_Data.StoryIndexUp();
            int _DiaryIndex = Local_Data.Player_Data.StoryIndex + 4;

            print(" 開啟日記:" + _DiaryIndex);
            PlayerPrefs.SetInt("Diary_Status_" + _DiaryIndex, 1);
        }

        //將玩家資訊進度+1
        if (Local_Data.GetProgress() >= 1)
        {
            Local_Data.LevelUp();
        }

        SceneManager.LoadScene("Main");
        IsSave = false;
    }


    public void SetNextCurrent()
    {
        // Current_Story refers to a list entry, so this raises that entry's StoryIndex; the
        // current chapter object itself does not change.
        Current_Story.StoryIndex += 1;
    }

    public void GetCurrentStory()
    {
        // Current_Story becomes a reference to the list entry rather than a copy.
        Current_Story = ChapterStory_List[PlayerPrefs.GetInt("Current_Story")];
    }

    public void SetCurrentStory(int _StoryIndex, bool _IsSave)
    {
        IsSave = _IsSave;

        // Index 24 and above end the game: the music fades out and the End scene loads. Lower
        // indices must exist in ChapterStory_List.
        if (_StoryIndex >= 24)
        {
            print("前往最終結局 關閉背景音樂");
            BGM_Control.FadeOut();
            SceneManager.LoadScene("End");
        }
        else
        {
            Current_Story = ChapterStory_List[_StoryIndex];
            tempIndex = _StoryIndex;
            SceneManager.LoadScene("Story");
        }
    }

    /// <summary>
    /// Background sprites are cached by name. A miss loads Resources/Image/Picture/&lt;str&gt; and
    /// keeps it for later calls when it is found.
    /// </summary>
    public Sprite GetStoryBackground(string str)
    {

        Sprite TargetSprite = null;
        for (int i = 0; i < StoryBackground_List.Count; i++)
        {
            if (StoryBackground_List[i].name == str)
            {
                TargetSprite = StoryBackground_List[i];
                break;
            }
        }

        if (TargetSprite == null)
        {
            // A failed load is not cached, so a missing name is retried and logged on every call.
            TargetSprite = Resources.Load<Sprite>("Image/Picture/" + str);
            if (TargetSprite != null)
            {
                StoryBackground_List.Add(TargetSprite);
            }
        }
        if (TargetSprite == null)
        {
            Debug.LogError("找不到圖片：" + str);
        }
        return TargetSprite;

    }
}
