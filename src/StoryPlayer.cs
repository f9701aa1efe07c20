/*
 * Plays one chapter's story lines in the Story scene. Start hides the banner and loads the picture
 * title table. It takes the lines from TestStory or from StoryManager's current chapter, then
 * applies the first one. GetNextStory applies a line's music, sound, date, background, speaker and
 * text. Update then types the text out and shows the next-line marker when typing ends. Skip first
 * completes the typing, then advances. Past the last line, the pictures seen are saved as unlocked
 * and StoryManager.SetLookOver takes over.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using UnityEngine.UI;

public class StoryPlayer : MonoBehaviour
{
    //參考物件 用於判定是否為 Test用
    public bool IsTest;
    private LocalDataManager LocalData_Manager;
    public TextAsset Pic_Json;

    //故事管理器
    private StoryManager Story_Manager;
    private TestStory Test_Story;
    private BGMControl BGM_Control;
    private AudioControl Audio_Control;
    private Dialog m_Dialog;
    public DateMovie Date_Movie;

    public List<PictureTitle> PicData_List = new List<PictureTitle>();
    /// <summary>
    /// Indices into PicData_List for the backgrounds shown in this run; each is marked unlocked
    /// when the story ends.
    /// </summary>
    public List<int> TempIndex_List;

    public List<StoryData> TempStory_Data;
    /// <summary>
    /// Seconds between typed characters. Start sets it to 0.05 whatever the inspector holds.
    /// </summary>
    public float speed;
    //string
    private string Target_Str;
    private string Current_Str;
    //Ads Manager
    private AdmobManager Admob_Manager;

    public GameObject NextPoint;

    //Index
    private int Str_Index;
    /// <summary>
    /// Position of the current line in TempStory_Data.
    /// </summary>
    private int Index;

    //timer
    private float timer;

    private void Start()
    {
        Admob_Manager = FindObjectOfType<AdmobManager>();
        Admob_Manager.HideBannerAd();

        PicData_List = JsonMapper.ToObject<List<PictureTitle>>(Pic_Json.text);

        m_Dialog = FindObjectOfType<Dialog>();
        Story_Manager = FindObjectOfType<StoryManager>();
        LocalData_Manager = FindObjectOfType<LocalDataManager>();

        BGM_Control = FindObjectOfType<BGMControl>();
        Audio_Control = FindObjectOfType<AudioControl>();

        if (IsTest)
        {
            Test_Story = FindObjectOfType<TestStory>();
            TempStory_Data = Test_Story.StoryData_List;
        }
        else
        {
            TempStory_Data = Story_Manager.Current_Story.StoryData_List;
        }
        Index = 0;

        speed = 0.05f;
        Target_Str = string.Empty;
        // Name and text are cleared first, so if the first line leaves them "n" they stay blank.
        m_Dialog.SetName(" ");
        Current_Str = string.Empty;
        m_Dialog.SetDialog(Current_Str);
        Str_Index = 0;
        GetNextStory();

    }

    private void Update()
    {
        timer += Time.deltaTime;
        // timer is reset to 0 after each character, so at most one character is added per frame.
        // Below 1/speed frames per second, typing runs slower than speed suggests.
        if (timer >= speed)
        {
            if (Str_Index < Target_Str.Length)
            {
                Current_Str = Current_Str + Target_Str[Str_Index];
                m_Dialog.SetDialog(Current_Str);
                Str_Index++;
                timer = 0;
            }
            else
            {
                NextPoint.SetActive(true);
            }
        }
        // Holding Space calls Skip on every frame. The line is completed on one frame and advanced
        // on the next.
        if (Input.GetKey(KeyCode.Space))
        {
            Skip();
        }
    }

    public void Skip()
    {
        // After the last line GetNextStory disables this component, so any later Skip goes
        // straight to SetLookOver.
        if (!this.enabled)
        {
            Story_Manager.SetLookOver();
            return;
        }

        // The first press shows the whole line and moves Str_Index to the end so Update stops
        // typing. The second press moves to the next line.
        if (Str_Index < Target_Str.Length)
        {
            m_Dialog.SetDialog(Target_Str);
            Str_Index = Target_Str.Length;
            NextPoint.SetActive(true);
        }
        else
        {
            Index += 1;
            StoryJumpTo(Index);
        }
    }

    public void StoryJumpTo(int _Index)
    {
        // The marker is hidden before the new line is applied; Update shows it again once typing
        // finishes.
        Audio_Control.PlayAudio("se_next", 0.5f);
        NextPoint.SetActive(false);
        Index = _Index;
        GetNextStory();
    }

    private void GetNextStory()
    {
        // Past the last line, the banner returns, SetLookOver runs, and every picture index seen
        // is stored as unlocked. The component then disables itself so Update stops typing.
        if (Index >= TempStory_Data.Count)
        {
            print("劇情結束 進行跳轉");
            Admob_Manager.ShowBannerAd();
            Story_Manager.SetLookOver();

            for(int i = 0; i < TempIndex_List.Count; i++)
            {
                PlayerPrefs.SetInt("Picture_" + TempIndex_List[i] + "_Status", 1);
            }
            this.enabled = false;
            return;
        }
        // For the BGM field, "-1" stops the music with an empty name. A comma list passes its
        // first two parts, so "x,y,z" becomes SetBGM("x","y"). Any other value is passed whole.
        if (!TempStory_Data[Index].BGM.Equals("n"))
        {
            if (TempStory_Data[Index].BGM.Equals("-1"))
            {
                BGM_Control.SetBGM(string.Empty);
            }
            else
            {
                string[] _BGM_Arr = TempStory_Data[Index].BGM.Split(',');
                if (_BGM_Arr.Length > 1)
                {
                    BGM_Control.SetBGM(_BGM_Arr[0], _BGM_Arr[1]);
                }
                else
                {
                    BGM_Control.SetBGM(TempStory_Data[Index].BGM);
                }
            }

        }

        if (!TempStory_Data[Index].SE.Equals("n"))
        {

            Audio_Control.PlayAudio(TempStory_Data[Index].SE);
        }

        // A date is shown only when day is set. Year and month fall back to empty strings when
        // they are "n". Without a day, the date animation object is hidden.
        if (TempStory_Data[Index].day != "n")
        {
            string _year = string.Empty;
            string _month = string.Empty;
            string _day = TempStory_Data[Index].day;

            if (TempStory_Data[Index].year != "n")
            {
                _year = TempStory_Data[Index].year;
            }

            if (TempStory_Data[Index].month != "n")
            {
                _month = TempStory_Data[Index].month;
            }
            Date_Movie.ShowDateMovie(_year, _month, _day);
        }
        else
        {
            Date_Movie.gameObject.SetActive(false);
        }

        if (TempStory_Data[Index].action != -1)
        {
        }

        // time updates the dialog's date label; "n" keeps the previous label.
        if (TempStory_Data[Index].time != "n")
        {
            m_Dialog.SetDate(TempStory_Data[Index].time);
        }

        if (!TempStory_Data[Index].background.Equals("n"))
        {
            int _PicIndex = -1;
            // The last matching title wins. A background with no matching title records no picture.
            for (int i = 0; i < PicData_List.Count; i++)
            {
                if (PicData_List[i].title == TempStory_Data[Index].background)
                {
                    _PicIndex = i;
                }
            }
            
            if (_PicIndex >= 0)
            {
                TempIndex_List.Add(_PicIndex);
            }
            // SetView restarts the dialog's fade-in with the new background.
            m_Dialog.SetView(Story_Manager.GetStoryBackground(TempStory_Data[Index].background));
        }

        // For the speaker, "-1" blanks the name, and "@" and "#" show the player and pet names.
        // Any other value is shown as written. Every shown name is wrapped in 【】.
        if (!TempStory_Data[Index].name.Equals("n"))
        {
            if (TempStory_Data[Index].name.Equals("-1"))
            {

                m_Dialog.SetName(" ");
            }
            else if (TempStory_Data[Index].name.Equals("@"))
            {
                m_Dialog.SetName("【" + LocalData_Manager.Player_Data.PlayerName + "】");
            }
            else if (TempStory_Data[Index].name.Equals("#"))
            {
                m_Dialog.SetName("【" + LocalData_Manager.Player_Data.PetName + "】");
            }
            else
            {
                m_Dialog.SetName("【" + TempStory_Data[Index].name + "】");
            }
        }

        // When text is "n", Target_Str and Str_Index are left as they were, so the previous text
        // stays on screen.
        if (!TempStory_Data[Index].text.Equals("n"))
        {
            Current_Str = string.Empty;
            Str_Index = 0;
            Target_Str = TempStory_Data[Index].text;
            string tempStr = string.Empty;
            //替換字串
            for (int i = 0; i < Target_Str.Length; i++)
            {
                if (Target_Str[i].Equals('@'))
                {
                    tempStr = tempStr + LocalData_Manager.Player_Data.PlayerName;
                }
                else if (Target_Str[i].Equals('#'))
                {
                    tempStr = tempStr + LocalData_Manager.Player_Data.PetName;
                }
                else
                {
                    tempStr = tempStr + Target_Str[i];
                }
            }
            Target_Str = tempStr;
        }


    }
}
