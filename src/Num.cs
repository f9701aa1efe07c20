/*
 * A floating "+value" label that rises one unit and fades out over one second, then disables
 * itself, which marks it free for reuse in NumPool.
 */
using UnityEngine;
using UnityEngine.UI;
public class Num : MonoBehaviour
{
    private float timer;

    public Text Txt;
    public Vector3 StartPos;
    public Vector3 EndPos;
    private void Update()
    {
        timer += Time.deltaTime;
        // timer runs from 0 to 1 in seconds. At 0.5 s the label is halfway up and at half alpha,
        // and Lerp clamps anything past 1.
        transform.position = Vector3.Lerp(StartPos, EndPos, timer);
        Txt.color = Color.Lerp(new Color(Txt.color.r, Txt.color.g, Txt.color.b, 1),
           new Color(Txt.color.r, Txt.color.g, Txt.color.b, 0), timer);
        if (timer >= 1)
        {
            enabled = false;
        }
    }
    public void SetValue(int _Value, Vector3 _Pos)
    {
        Txt.text = "+" + _Value;
        timer = 0;
        StartPos = _Pos;
        EndPos = _Pos + new Vector3(0, 1, 0);
        transform.position = StartPos;
        Txt.color = new Color(Txt.color.r, Txt.color.g, Txt.color.b, 1);
        enabled = true;
    }
}
