/*
 * Parses the picture list from a JSON asset in Start, which must run before Skip. Skip ends the
 * game through the local data manager, marks every picture unlocked, destroys the shared singleton
 * object and loads the Logo scene.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

public class EndSceneManager : MonoBehaviour
{
    BGMControl BGM_Control;
    LocalDataManager LocalData_Manager;
    public TextAsset Pic_Json;
    public List<PictureTitle> PicData_List = new List<PictureTitle>();
    SingletonObject Singleton_Object;

    public void Start()
    {
        LocalData_Manager = FindObjectOfType<LocalDataManager>();
        Singleton_Object = FindObjectOfType<SingletonObject>();
        PicData_List = JsonMapper.ToObject<List<PictureTitle>>(Pic_Json.text);
    }

    public void Skip()
    {
        LocalData_Manager.GameOver();

        for (int a = 0; a < PicData_List.Count; a++)
            PlayerPrefs.SetInt("Picture_" + a + "_Status", 1);

        Destroy(Singleton_Object.gameObject);
        SceneManager.LoadScene("Logo");
    }
}
