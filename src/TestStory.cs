/*
 * Supplies test story lines: Start parses TestText into StoryData_List, which StoryPlayer reads
 * when its IsTest is set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class TestStory : MonoBehaviour
{
    public TextAsset TestText;
    /// <summary>
    ///StoryData
    /// </summary>

    public List<StoryData> StoryData_List = new List<StoryData>();

    private void Start()
    {
        StoryData_List = JsonMapper.ToObject<List<StoryData>>(TestText.text);
    }
}
