/*
 * Fades Img from opaque white to transparent at the given speed, then disables itself so Update
 * stops running, until SetFlish restarts the flash.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlashAnim : MonoBehaviour
{
    public Image Img;
    private Color StartColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    private Color EndColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
    public float timer;
    public float speed;
    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime * speed;
        Img.color = Color.Lerp(StartColor, EndColor, timer);

        if (timer >= 1.0f)
        {
            // Turning off the component stops further Update calls.
            this.enabled = false;
        }
    }

    public void SetFlish()
    {
        timer = 0.0f;
        this.enabled = true;
        Img.color = StartColor;
    }
}
