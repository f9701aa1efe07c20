/*
 * On start, reveals one menu button per chapter the player has reached, using the saved player
 * data, and shows them all locked once story progress reaches index 22.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ActionMenu : MonoBehaviour
{
    private LocalDataManager LocalData_Manager;
    public List<Button> Btn_List = new List<Button>();

    private void Start()
    {
        LocalData_Manager = FindObjectOfType<LocalDataManager>();
        // Every button is hidden first, so only reached chapters end up visible.
        for (int i = 0; i < Btn_List.Count; i++)
        {
            Btn_List[i].gameObject.SetActive(false);
        }
        if (LocalData_Manager.Player_Data.StoryIndex >= 22)
        {
            // Chapter counts from zero, so Chapter 2 shows buttons 0, 1 and 2; the index check
            // keeps a Chapter beyond the list from overrunning it.
            for (int i = 0; i < LocalData_Manager.Player_Data.Chapter + 1; i++)
            {
                if (i < Btn_List.Count)
                {
                    Btn_List[i].gameObject.SetActive(true);
                    Btn_List[i].interactable = false;
                }
            }
        }
        else
        {
            for (int i = 0; i < LocalData_Manager.Player_Data.Chapter + 1; i++)
            {
                if (i < Btn_List.Count)
                {
                    Btn_List[i].gameObject.SetActive(true);
                    Btn_List[i].interactable = true;
                }
            }
        }
    }
}
