/*
 * Lights one turbo indicator per player level, and disables the turbo button at level 5 or the
 * auto button when asked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AdsBtnGroup : MonoBehaviour
{
    public Button Auto_btn;
    public Button Turbo_btn;
    public List<GameObject> Turbo_Level;
    private LocalDataManager LocalData_Manager;
    // Use this for initialization
    void Start()
    {
        LocalData_Manager = FindObjectOfType<LocalDataManager>();
        // The display can be rerun at any time, because it resets every indicator from the current
        // level.
        SetTurboDisplay();
    }

    public void SetTurboDisplay()
    {
        for (int i = 0; i < Turbo_Level.Count; i++)
        {
            // For example, Level 3 lights indicators 0 to 2 and hides the rest.
            if (i < LocalData_Manager.Player_Data.Level)
            {
                Turbo_Level[i].SetActive(true);
            }
            else
            {
                Turbo_Level[i].SetActive(false);
            }
        }
        if (LocalData_Manager.Player_Data.Level >= 5)
        {
            Turbo_btn.interactable = false;
        }
    }

    public void SetAutoDisplay()
    { 
        Auto_btn.interactable = false;

    }
}
