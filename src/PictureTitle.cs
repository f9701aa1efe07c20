/*
 * Shape of one JSON entry in the picture lists: a title and an info text.
 */
using UnityEngine;

[System.Serializable]
public class PictureTitle
{
    public string title;
    public string info;
}
