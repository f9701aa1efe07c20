/*
 * A Timeline behaviour that, each time its clip starts playing, fades one sprite from Img_Arr and
 * a timed text into a shared FadeImgAnim. The scene object is resolved once when the graph starts.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using UnityEngine.Timeline;

public class MovieTest : BasicPlayableBehaviour
{
    [Header("圖片控制")]
    public ExposedReference<FadeImgAnim> FadeImg_Anim;
    public FadeImgAnim _FadeImg_Anim;

    [Header("文字控制")]
    [Multiline(3)] public string Info_str;  //訊息
    public float str_timer;             //延遲時間
    public float str_speed;             //訊息速度
    public float str_Delay;             //隔秒
    public Color str_color;             //字串顏色


    public Sprite[] Img_Arr;
    public int Index;

    public override void OnGraphStart(Playable playable)
    {
        // Exposed references can only be resolved through the playing graph's resolver, so the
        // result is cached here for OnBehaviourPlay.
        _FadeImg_Anim = FadeImg_Anim.Resolve(playable.GetGraph().GetResolver());
    }

    public override void OnBehaviourPlay(Playable playable, FrameData info)
    {
        _FadeImg_Anim.FadeImage(Img_Arr[Index]);
        _FadeImg_Anim.FadeStr(Info_str, str_timer, str_color, str_speed, str_Delay);
    }

    public override void OnBehaviourPause(Playable playable, FrameData info)
    {
    }
}
