/*
 * Persistent bootstrap object. It survives scene loads, keeps the screen awake and sets a 60 fps
 * target. It activates the objects in Singleton_arr one at a time, waiting for each one's
 * IsLoadOver before activating the next. IsLoadOver reports true once every entry has finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
///Singleton本體
public class SingletonObject : MonoBehaviour
{
    

    //計算總共的Singleton數
    public int All_Index;

    //計算當前載入的Singleton
    public int Current_Index;
    //所有Singleton的陣列
    public m_Singleton[] Singleton_arr;



    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 60;
    }

    private void Start()
    {
        // With an empty array both counters stay 0, so IsLoadOver is true at once.
        All_Index = Singleton_arr.Length;
        Current_Index = 0;

        if (All_Index == 0)
        {
            return;
        }
        else
        {
            Singleton_arr[Current_Index].gameObject.SetActive(true);
            StartCoroutine(LoadData());

        }
    }

    IEnumerator LoadData()
    {
        // Each step runs as a fresh coroutine started by the previous one. With three entries,
        // Current_Index goes 0→1→2→3 and stops when it equals All_Index.
        yield return new WaitUntil(() => Singleton_arr[Current_Index].IsLoadOver);
        Current_Index += 1;
        if (Current_Index < All_Index)
        {
            Singleton_arr[Current_Index].gameObject.SetActive(true);
            StartCoroutine(LoadData());
        }
    }

    //用於判別所有Singleton是否完成讀取資料 並且要添加於每一個未來要繼承的物件
    public bool IsLoadOver()
    {
        if (Current_Index == All_Index)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
