/*
 * Shows one diary entry at a time from a JSON list and lets the player step only between entries
 * whose saved status is 1. Init loads the list once through SetData, then DiaryDisplay fills the
 * texts for the current Index. Next and Previous move Index by one and redisplay.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DiaryPage : PageClass
{
    bool IsSetData;
    public TextAsset DiaryDataJson;
    public int Index;
    public Text Title_txt;
    public Text Date_txt;
    public Text Info_txt;

    AudioControl SE_control;

    public List<DiaryData> DiaryData_List = new List<DiaryData>();

    public override void Init()
    {
        if(LocalData_Manager == null)
        {
            LocalData_Manager = FindObjectOfType<LocalDataManager>();
            SE_control = FindObjectOfType<AudioControl>();
        }
        if (!IsSetData)
        {
            SetData();
        }
        gameObject.SetActive(true);
        DiaryDisplay();
    }

    public void Next()
    {
        // Stepping stops at the first locked neighbour, so an unlocked entry that lies beyond a
        // locked one cannot be reached this way.
        if (Index < DiaryData_List.Count - 1 && DiaryData_List[Index+1].Status == 1)
        {
            Index++;
            DiaryDisplay();
            SE_control.PlayAudio("se_next");
        }
    }

    public void Previous()
    {
        if (Index > 0 && DiaryData_List[Index-1].Status == 1)
        {
            Index--;
            DiaryDisplay();
            SE_control.PlayAudio("se_next");
        }
    }

    public void SetData()
    {
        IsSetData = true;
        Title_txt.text = LocalData_Manager.Player_Data.PlayerName;
        DiaryData_List = JsonMapper.ToObject<List<DiaryData>>(DiaryDataJson.text);
        // Each entry's Status is replaced by PlayerPrefs key "Diary_Status_" plus its position,
        // where a missing key reads as 0. Index ends on the last entry with status 1.
        for (int i = 0; i < DiaryData_List.Count; i++)
        {
            DiaryData_List[i].Status = PlayerPrefs.GetInt("Diary_Status_" + i);
            if(DiaryData_List[i].Status == 1)
            {
                Index = i;
            }
        }
        // If that last unlocked entry is at position 4, the page opens on entry 0 instead.
        Index = Index == 4 ? 0 : Index;
    }

    public void DiaryDisplay()
    {
        Date_txt.text = DiaryData_List[Index].Date;
        string _Text = string.Empty;
        // Each '@' is replaced by the player name and each '#' by the pet name, one character at a
        // time. Info "@ fed #" becomes the player name, then " fed ", then the pet name.
        for (int i = 0; i < DiaryData_List[Index].Info.Length; i++)
        {
            if (DiaryData_List[Index].Info[i].Equals('@'))
            {
                _Text += LocalData_Manager.Player_Data.PlayerName;
            }
            else if (DiaryData_List[Index].Info[i].Equals('#'))
            {
                _Text += LocalData_Manager.Player_Data.PetName;
            }
            else
            {
                _Text += DiaryData_List[Index].Info[i];
            }
        }
        // The two full-width spaces indent the first line.
        Info_txt.text ="　　" + _Text;
    }
}
