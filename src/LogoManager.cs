/*
 * Runs the title screen. At start it finds the shared audio and singleton objects, changes the
 * play button when a full playthrough has ended, and waits for loading before fading in. Detection
 * picks the next scene from the player's FirstStatus, then fades out once loading is done and a
 * short pause has passed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class LogoManager : MonoBehaviour
{
    public FadeManager Fade_Manager;
    SingletonObject Singleton_Object;
    public LocalDataManager LocalData_Manager;
    public StoryManager Story_Manager;
    public Button Player_Btn;
    public Button Rabbit_Btn;
    public Image Img;
    public Sprite startImg;
    public Sprite AgainPlayBtn_Img;
    public bool IsDeleted = false;

    BGMControl BGM_Control;
    AudioControl SE_Control;

    public void Start()
    {
        Singleton_Object = FindObjectOfType<SingletonObject>();
        BGM_Control= FindObjectOfType<BGMControl>();
        SE_Control= FindObjectOfType<AudioControl>();

        // When IsDeleted is set, every PlayerPrefs key is wiped before anything reads them.
        if (IsDeleted)
        {
            PlayerPrefs.DeleteAll();
        }
        // This flag is set to 1 by LocalDataManager.GameOver. It shows the extra button and swaps
        // the play button's sprite and position.
        if (PlayerPrefs.GetInt("IsAllEnd") == 1)
        {
            Rabbit_Btn.gameObject.SetActive(true);
            Player_Btn.image.sprite = AgainPlayBtn_Img;
            Player_Btn.transform.localPosition = new Vector3(-253f,-71f,0f);
        }

        Story_Manager.SetData("Chapter");
        StartCoroutine(FadeIn());
    }

    public void Detection()
    {
        SE_Control.PlayAudio("se_start");
        switch (LocalData_Manager.Player_Data.FirstStatus)
        {
            // Any FirstStatus other than 0, 1 or 2 leaves SceneName as it was.
            case 0:
                BGM_Control.SetBGM("bgm_02");
                Fade_Manager.SceneName = "Name";
                break;
            case 1:
                Story_Manager.SetCurrentStory(0,true);
                Fade_Manager.SceneName = "Story";
                break;
            case 2:
                Fade_Manager.SceneName = "Main";
                break;
        }

        Img.sprite = startImg;

        StartCoroutine(NextScene());
    }

    IEnumerator FadeIn()
    {
        yield return new WaitUntil(() => Singleton_Object.IsLoadOver());

        Fade_Manager.enabled = true;
    }

    IEnumerator NextScene()
    {
        yield return new WaitUntil(() => Singleton_Object.IsLoadOver());

        // Waits a quarter second after loading finishes before the fade-out starts.
        yield return new WaitForSeconds(.25f);
        FadeOut();
    }

    public void FadeOut()
    {
        Fade_Manager.FadeOut();
    }
}
