using UnityEngine;
using UnityEngine.UI;

public class EndFade : MonoBehaviour
{
    float DelayTime = 1f;
    float DelayTimer;
    Image Img;
    private float speed = 1.25f;
    private float Timer;

    // Start is called before the first frame update
    void Start()
    {
        Img = GetComponent<Image>();
    }

    // Update is called once per frame
    private void Update()
    {
        if (DelayTimer >= DelayTime)
        {
            // After the one-second delay, a speed of 1.25 makes the fade from black to clear
            // finish in 0.8 seconds.
            Timer += Time.deltaTime * speed;
            Img.color = Color.Lerp(new Color(0, 0, 0, 1), new Color(0, 0, 0, 0), Timer);
            if (Timer >= 1)
            {
                gameObject.SetActive(false);
            }
        }
        else
        {
            DelayTimer += Time.deltaTime;
        }
    }
}
