/*
 * Shows two picture albums, one of story pictures and one of rabbit animation pictures, as pages
 * of slots. Each slot shows its picture or a lock image, depending on the saved status. SetData
 * builds both lists once from JSON, Resources sprites and PlayerPrefs. Later Init calls re-read
 * only the animation statuses, which RabbitManager.TakePhoto writes under each animation's name.
 * ChangeBook picks an album and resets to its first page, and Next, Previous or a horizontal swipe
 * page through it.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One album entry. Status 1 shows Img with its text; any other value shows the lock image.
/// </summary>
[System.Serializable]
public class PictureData
{
    public int Status;
    public Sprite Img;
    public string Title;
    public string info;
}

public class PicturePage : PageClass
{
    bool IsSetData;
    public GameObject[] PicBook_Arr;
    int currentBook;
    public TextAsset StoryPictureListJson;
    public PictureInfo StoryPicture_Info;
    public List<PictureTitle> StoryPictureTitle_list = new List<PictureTitle>();
    public List<Sprite> StoryPicture_List = new List<Sprite>();
    public List<PictureData> StoryPictureData_List = new List<PictureData>();
    public List<PictureClass> StoryPictureObj_List = new List<PictureClass>();

    public TextAsset AnimPictureListJson;
    public AnimInfo Anim_Info;
    public List<PictureTitle> AnimPictureTitle_list = new List<PictureTitle>();
    public List<Sprite> AnimPicture_List = new List<Sprite>();
    public List<PictureData> AnimPictureData_List = new List<PictureData>();
    public List<PictureClass> AnimPictureObj_List = new List<PictureClass>();
    string[] AnimName_Arr = { "Idle", "Run", "stand", "ch1", "ch2", "ch3", "ch4", "sick" };

    public Sprite UnLock_Img;

    int Index;
    public Text Index_txt_A;
    public Text Index_txt_B;

    AudioControl SE_control;

    Vector3 StartPos;
    Vector3 EndPos;
    /// <summary>
    /// A press and release more than one world unit apart horizontally counts as a swipe. Dragging
    /// left, where start x is greater than end x, goes to the next page, and dragging right goes to
    /// the previous one.
    /// </summary>
    public void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            StartPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }

        if (Input.GetMouseButtonUp(0))
        {
            EndPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            float _slide = StartPos.x - EndPos.x;
            if (Mathf.Abs(_slide) > 1)
            {
                if (_slide > 0)
                {
                    Next();
                }
                else
                {
                    Previous();
                }
            }
        }
    }

    public void ChangeBook(int _Index)
    {
        // Every album switch starts at page 0. The page counters show fixed totals of 8 and 2.
        Index = 0;
        if (_Index == 0)
        {
            PicBook_Arr[0].SetActive(true);
            PicBook_Arr[1].SetActive(false);
            StoryPictureListDisplay();
            Index_txt_A.text = (Index + 1) + "/8";
        }
        else
        {
            PicBook_Arr[0].SetActive(false);
            PicBook_Arr[1].SetActive(true);
            AnimListDisplay();
            Index_txt_B.text = (Index + 1) + "/2";
        }
        currentBook = _Index;
        SE_control.PlayAudio("se_button");
    }

    public override void Init()
    {
        if (LocalData_Manager == null)
        {
            LocalData_Manager = FindObjectOfType<LocalDataManager>();
            SE_control = FindObjectOfType<AudioControl>();
        }
        if (!IsSetData)
        {
            SetData();
        }
        else
        {
            // Only animation statuses are reloaded here, so photos taken since the first open show
            // as unlocked.
            for (int i = 0; i < AnimPictureData_List.Count; i++)
            {
                AnimPictureData_List[i].Status = PlayerPrefs.GetInt(AnimName_Arr[i]);
            }
        }
        StoryPictureListDisplay();
        gameObject.SetActive(true);

        // ChangeBook(0) resets Index and redraws the story album, so the page always opens on its
        // first page.
        ChangeBook(0);
    }

    public void SetData()
    {
        IsSetData = true;
        StoryPictureTitle_list = JsonMapper.ToObject<List<PictureTitle>>(StoryPictureListJson.text);

        for (int i = 0; i < StoryPictureTitle_list.Count; i++)
        {
            // Each sprite is loaded from Resources by its JSON title. Its status comes from key
            // "Picture_" + position + "_Status", which reads as 0 when unset.
            StoryPicture_List.Add(Resources.Load<Sprite>("Image/Picture/" + StoryPictureTitle_list[i].title));
            PictureData _Data = new PictureData()
            {
                Status = PlayerPrefs.GetInt("Picture_" + i + "_Status"),
                Img = StoryPicture_List[i],
            };
            StoryPictureData_List.Add(_Data);
        }

        AnimPictureTitle_list = JsonMapper.ToObject<List<PictureTitle>>(AnimPictureListJson.text);

        // Runs once for each entry in AnimName_Arr, so the animation JSON needs at least eight
        // entries, in the same order as those names.
        for (int i = 0; i < AnimName_Arr.Length; i++)
        {
            AnimPicture_List.Add(Resources.Load<Sprite>("Image/Anim/" + AnimName_Arr[i]));
            PictureData _Data = new PictureData()
            {
                Status = PlayerPrefs.GetInt(AnimName_Arr[i]),
                Img = AnimPicture_List[i],
                info = AnimPictureTitle_list[i].info,
                Title = AnimPictureTitle_list[i].title,
            };
            AnimPictureData_List.Add(_Data);
        }
    }

    public void Next()
    {
        // The last page index is 7 for the story album and 1 for the animation album, matching the
        // totals of 8 and 2 in the counters.
        int _MaxIndex = currentBook == 0 ? 7 : 1;
        if (Index < _MaxIndex)
        {
            Index++;
            if (currentBook == 0)
            {
                StoryPictureListDisplay();
            }
            else if (currentBook == 1)
            {
                AnimListDisplay();
            }
            SE_control.PlayAudio("se_next");
        }
    }

    public void Previous()
    {
        if (Index > 0)
        {
            Index--;
            if (currentBook == 0)
            {
                StoryPictureListDisplay();
            }
            else if (currentBook == 1)
            {
                AnimListDisplay();
            }
            SE_control.PlayAudio("se_next");
        }
    }

    public void StoryPictureListDisplay()
    {
        for (int i = 0; i < StoryPictureObj_List.Count; i++)
        {
            // Each page covers six entries, so on page 2, slot 3 shows entry 15. Slots past the
            // end of the data are hidden.
            int _TempIndex = i + Index * 6;
            if (_TempIndex < StoryPictureData_List.Count)
            {
                if (StoryPictureData_List[_TempIndex].Status == 1)
                {
                    StoryPictureObj_List[i].SetData(StoryPictureData_List[_TempIndex].Img, _TempIndex,true);
                }
                else
                {
                    StoryPictureObj_List[i].SetData(UnLock_Img, _TempIndex,false);
                }

                StoryPictureObj_List[i].gameObject.SetActive(true);
            }
            else
            {
                print("tempIndex:" + _TempIndex);
                StoryPictureObj_List[i].gameObject.SetActive(false);
            }
        }
        Index_txt_A.text = (Index + 1) + "/8";
    }

    public void AnimListDisplay()
    {
        for (int i = 0; i < AnimPictureObj_List.Count; i++)
        {
            int _TempIndex = i + Index * 6;
            // Bounded by the eight animation names. With six slots, page 1 shows entries 6 and 7
            // and hides the other four.
            if (_TempIndex < AnimName_Arr.Length)
            {
                if (AnimPictureData_List[_TempIndex].Status == 1)
                {
                    AnimPictureObj_List[i].SetData(AnimPictureData_List[_TempIndex].Img, AnimPictureData_List[_TempIndex].Title, AnimPictureData_List[_TempIndex].info, AnimName_Arr[_TempIndex], _TempIndex,true);
                }
                else
                {
                    // Locked entries get the lock image and empty texts.
                    AnimPictureObj_List[i].SetData(UnLock_Img, string.Empty, string.Empty, string.Empty, _TempIndex, false);
                }

                AnimPictureObj_List[i].gameObject.SetActive(true);
            }
            else
            {
                AnimPictureObj_List[i].gameObject.SetActive(false);
            }
        }
        Index_txt_B.text = (Index + 1) + "/2";
    }
}
