/*
 * A gallery thumbnail that stores its sprite, index and caption data, and whose button is
 * clickable only when the picture is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class PictureClass : MonoBehaviour
{
    public int Index;
    public Image Img;
    public Button Btn;

    public string Title;
    public string info;
    public string AnimName;

    public void SetData(Sprite _Img, int _Index, bool _IsOpen)
    {
          Img = GetComponent<Image>();
        Btn = GetComponent<Button>();
        Index = _Index;
        Img.sprite = _Img;
        Btn.interactable = _IsOpen;
    }
    public void SetData(Sprite _Img, string _Title, string _Info ,string _Anim, int _Index, bool _IsOpen)
    {
        Btn= GetComponent<Button>();
        Img = GetComponent<Image>();
        Img.sprite = _Img;
        // This overload resizes the image to the sprite's pixel size, and the three-argument one
        // keeps the current size.
        Img.SetNativeSize();
        Index = _Index;
        AnimName = _Anim;
        Title = _Title;
        info = _Info;
        Btn.interactable = _IsOpen;
    }
}
