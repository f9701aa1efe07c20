/*
 * Plays two independent per-frame animations driven by Update. The first is an image crossfade:
 * FadeImage moves Img_B's current sprite onto Img_A, shows Img_A opaque, puts the new sprite on
 * Img_B, and resets timer, after which Update fades Img_A out. The second is a typewriter text
 * effect: FadeStr resets the shared string fields, and after Delay seconds Update reveals
 * Target_Str one character at a time into Txt. Once every character is shown, the text stays for
 * str_liveTime seconds and then fades out. Update only reads these fields, so each animation
 * restarts whenever its setter is called again.
 */
using UnityEngine;

public class FadeImgAnim : MonoBehaviour
{
    public SpriteRenderer Img_A;
    public SpriteRenderer Img_B;
    public TextMesh Txt;

    private float timer = 0.0f;
    private float speed = 1.0f;

    private void Start()
    {

    }

    void Update()
    {
        // With speed 1 the fade takes about one second; Color.Lerp clamps its t, so at timer 0.5
        // the alpha is 0.5.
        if (timer >= 1.0f)
            Img_A.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        else
        {
            timer += Time.deltaTime * speed;
            Img_A.color = Color.Lerp(new Color(1.0f, 1.0f, 1.0f, 1.0f),
                new Color(1.0f, 1.0f, 1.0f, 0.0f), timer);
        }

        if (Delay_Timer < Delay)
            Delay_Timer += Time.deltaTime;
        else
        {
            if (Target_Str.Length > 0)
            {
                if (str_Index < Target_Str.Length)
                {
                    str_timer += Time.deltaTime;

                    // At most one character is added per frame, so "Hi^there" at str_Speed 0.25
                    // takes about 2 seconds (8 × 0.25), longer if frames are slow.
                    if (str_timer >= str_Speed && str_Index < Target_Str.Length)
                    {
                        // '^' marks a line break in the target text and is shown as "\n".
                        if (Target_Str[str_Index] == '^')
                        {
                            Current_Str += "\n";
                        }
                        else
                            Current_Str += Target_Str[str_Index];

                        Txt.text = Current_Str;
                        str_Index += 1;
                        str_timer = 0.0f;
                    }
                }
                else
                {
                    // The alpha goes from 1 to 0 over one second of ColorTimer, while the text
                    // keeps its RGB.
                    if (str_liveTimer >= str_liveTime)
                    {
                        ColorTimer += Time.deltaTime;

                        Txt.color = Color.Lerp(new Color(Txt.color.r, Txt.color.g, Txt.color.b, 1.0f),
                              new Color(Txt.color.r, Txt.color.g, Txt.color.b, 0.0f), ColorTimer);
                    }
                    else
                        str_liveTimer += Time.deltaTime;
                }
            }
        }
    }

    public void FadeStr(string _Target, float _liveTime, Color _strcolor, float _strspeed, float _Delay)
    {
        str_liveTime = _liveTime;
        str_liveTimer = 0.0f;

        Target_Str = _Target;
        Current_Str = string.Empty;
        Txt.text = Current_Str;
        // The alpha is forced to 1 so that a text faded by an earlier call becomes visible again.
        Txt.color = new Color(_strcolor.r, _strcolor.g, _strcolor.b, 1.0f);

        str_Index = 0;
        ColorTimer = 0.0f;
        str_Speed = _strspeed;

        Delay = _Delay;
        Delay_Timer = 0.0f;
    }
    public string Target_Str;
    public string Current_Str;

    public float str_timer;
    public float str_Speed = 0.25f;

    public float Delay;
    public float Delay_Timer;

    public float str_liveTimer;
    public float str_liveTime;

    public int str_Index = 0;
    public float ColorTimer = 0.0f;

    public void FadeImage(Sprite _img)
    {
        Img_A.sprite = Img_B.sprite;
        Img_A.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        Img_B.sprite = _img;
        timer = 0.0f;
    }
}
