/*
 * One story step deserialized from JSON. StoryPlayer treats "n" in most string fields as "leave
 * unchanged".
 */
using System;
using UnityEngine;
/// <summary>
///StoryData
[Serializable]
public class StoryData
{
    public string Chapter;
    public string BGM;
    public string SE;
    public string picture;
    public string background;
    public int action;
    public string name;
    public string text;
    public string time;
    public string year;
    public string month;
    public string day;
}
