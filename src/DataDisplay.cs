/*
 * Shows the current chapter's title and sets the progress bar's maximum from LocalDataManager's
 * per-chapter table. It does nothing when no LocalDataManager is found.
 */
using UnityEngine;
using UnityEngine.UI;

public class DataDisplay : MonoBehaviour
{
    public LocalDataManager LocalData_Manager;
    public ProgressBarControl ProgressBar_Control;    
    public Text Chapter_txt;
    /// <summary>
    /// Indexed by Player_Data.Chapter, so it has titles for chapters 0 to 4.
    /// </summary>
    string[] ChapterStr_Arr = {"第一章","第二章","第三章","第四章","第五章" };
    // Use this for initialization
    void Start()
    {
        LocalData_Manager = FindObjectOfType<LocalDataManager>();
        if (LocalData_Manager!=null) {
            int _max = LocalData_Manager.Chapter_Arr[LocalData_Manager.Player_Data.Chapter];
            Chapter_txt.text = ChapterStr_Arr[LocalData_Manager.Player_Data.Chapter];

            ProgressBar_Control.SetProgresBar(_max);
        }        
    }
}
