/*
 * A progress bar that shows "current/target" text, fills the slider with their ratio, and pops in
 * a completion marker once the ratio reaches 1. SetProgresBar swaps the background, mask and
 * outline sprites for a given style.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBarControl : MonoBehaviour
{
    public Slider Bar;
    public Sprite[] Background_Arr;
    public Sprite[] Mask_Arr;
    public Sprite[] OutLine_Arr;
    public Text txt;
    public Image Bg;
    public Image Mask;
    public Image OutLine;
    private float timer;
    public GameObject Fill_Area;
    public GameObject OverPoint;

    public int Index;

    public void Update()
    {
        // timer is never reset, so the marker scales from zero to full size over 0.2 seconds only
        // the first time it is shown.
        if (OverPoint.active)
        {
            timer += Time.deltaTime * 5;
            OverPoint.transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, timer);
        }
    }
    public void SetValue(float _ValueA, float _ValueB)
    {
        txt.text = string.Empty + _ValueA + "/" + _ValueB;
        // For example, 3 and 4 give 0.75. A zero target with a positive current value gives
        // infinity, which counts as complete.
        float _Value = _ValueA / _ValueB;
        Bar.value = _Value;
        if (_Value >= 1)
        {
            OverPoint.SetActive(true);
        }
    }

    /// <summary>
    /// Styles 6, 5 and 1 map to sprite slots 2, 1 and 0, and any other number is used as the slot
    /// itself. Style 5 also moves the fill area.
    /// </summary>
    public void SetProgresBar(int _Index)
    {
        if (_Index == 6)
        {
            _Index = 2;
        }
        else if (_Index == 5)
        {
            _Index = 1;
            Fill_Area.transform.localPosition = new Vector3(-30, 14, 0);

        }
        else if (_Index == 1)
        {
            _Index = 0;
        }
        Bg.sprite = Background_Arr[_Index];
        Mask.sprite = Mask_Arr[_Index];
        OutLine.sprite = OutLine_Arr[_Index];
    }
}
