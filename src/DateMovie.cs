/*
 * Shows a date card over the story. ShowDateMovie hides the story player, writes the year, month
 * and day into the texts, resets colours and timers, and leaves the component disabled so Update
 * does nothing. Click then enables it, and over about one second Update darkens the image to black
 * and fades the texts out. At that point Close brings the story player back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DateMovie : MonoBehaviour
{
    public float DealyTimer;

    public StoryPlayer Story_Player;
    public Image Img;

    public List<Text> txt_List = new List<Text>();

    public float Timer;

    void Update()
    {
        if (Timer >= 1)
        {
            Close();
        }
        else
        {
            Timer += Time.deltaTime;
            Img.color = Color.Lerp(new Color(1, 1, 1, 1), new Color(0, 0, 0, 1), Timer);

            for (int a = 0; a < txt_List.Count; a++)
            {
                // Timer drives the fade directly, so at Timer 0.5 the texts are at half alpha.
                txt_List[a].color = Color.Lerp(new Color(0, 0, 0, 1),new Color(0,0,0,0),Timer);
            }
        }
    }

    public void ShowDateMovie(string _year, string _month, string _day)
    {
        Story_Player.gameObject.SetActive(false);
        gameObject.SetActive(true);
        // Disabling here holds the card still until Click turns Update back on.
        enabled = false;
        DealyTimer = 0;
        Timer = 0;

        // The list must hold at least three texts, or these index writes throw.
        txt_List[0].text = _year;
        txt_List[1].text = _month;
        txt_List[2].text = _day;

        Img.color = new Color(1, 1, 1, 1);

        for (int a = 0; a < txt_List.Count; a++)
        {
            txt_List[a].color = new Color(0, 0, 0, 1);
        }
    }

    public void Click()
    {
        enabled = true;
    }

    public void Close()
    {
        Story_Player.gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
