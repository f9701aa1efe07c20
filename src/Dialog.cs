/*
 * Shows one dialogue frame, with name, text and date labels and a background image that fades in.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dialog : MonoBehaviour
{
    public Image View;
    public Text Name_Txt;
    public Text Dialog_Txt;
    public Text Date_Text;
    private float timer;
    private float speed;
    private void Start()
    {
        speed = 1.25f;
    }
    private void Update()
    {
        if (timer >= 1f)
        {
            View.color = new Color(1, 1, 1, 1);
        }
        else
        {
            // At a speed of 1.25 the fade from transparent to opaque takes about 0.8 seconds. Once
            // timer reaches 1, the color stays pinned to opaque.
            timer += Time.deltaTime * speed;
            View.color = Color.Lerp(new Color(1, 1, 1, 0), new Color(1, 1, 1, 1), timer);
        }
    }

    public void SetDate(string _Date)
    {
        Date_Text.text = _Date;
    }

    public void SetName(string _Name)
    {
        Name_Txt.text = _Name;
    }

    public void SetView(Sprite _Img)
    {
        // Resetting timer here restarts the fade-in in Update for the new sprite.
        timer = 0;
        View.sprite = _Img;
        View.color = new Color(1, 1, 1, 0);
    }

    public void SetDialog(string _Dialog)
    {
        Dialog_Txt.text = _Dialog;
    }
}
