/*
 * Plays a bouncing pop-in on the object's scale. It starts from zero and overshoots to 1.25, and
 * each later target is mirrored about 1 and shrunk by a factor of 1.65. When a target lands within
 * 0.05 of 1, the scale snaps to 1 and the component disables itself. The parameterless SetPopup
 * also plays a sound, and the bool overload restarts silently.
 */
using UnityEngine;

public class PopupEffect : MonoBehaviour
{
    private float timer;
    private float SpeedValue;
    private float Speed;
    private float targetValue;
    private float TempValue;
    private AudioControl Audio_Control;
    private void Start()
    {
        SpeedValue = 0.8f;
        SetPopup();
    }
    private void Update()
    {
        timer += Time.deltaTime;
        // timer is only reset in SetPopup, so it keeps growing across legs and each later leg
        // finishes faster.
        Speed = Speed + timer * SpeedValue;
        transform.localScale = Vector3.Lerp(Vector3.one * TempValue, Vector3.one * targetValue, Speed);

        if (Speed >= 1)
        {
            Speed = 0;
            TempValue = targetValue;
            // Example: 1.25 → ≈0.848 → ≈1.092 → ≈0.944. The next target, ≈1.034, is within 0.05 of
            // 1, so that leg is never played.
            targetValue = 1 + (1 - targetValue) / 1.65f;

            if (Mathf.Abs(1 - targetValue) < 0.05f)
            {
                transform.localScale = Vector3.one;
                this.enabled = false;
            }
        }
    }

    public void SetPopup()
    {
        // Reactivating the object and the component lets the popup replay after an earlier run
        // disabled it.
        this.gameObject.SetActive(true);
        this.enabled = true;
        transform.localScale = Vector3.zero;
        TempValue = 0;
        targetValue = 1.25f;
        timer = 0;
        Speed = 0;
        Audio_Control = FindObjectOfType<AudioControl>();
        // Needs an AudioControl in the scene, and looks it up on every call.
        Audio_Control.PlayAudio("water-drop1", 2f);
    }

    public void SetPopup(bool _bool)
    {
        this.gameObject.SetActive(true);
        this.enabled = true;
        transform.localScale = Vector3.zero;
        TempValue = 0;
        targetValue = 1.25f;
        timer = 0;
        Speed = 0;
    }
}
