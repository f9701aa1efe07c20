/*
 * Drives a full-screen black Image for scene transitions. It fades in from black on Start, and
 * FadeOut fades to black and then loads SceneName. Update runs each fade and disables the
 * component when it ends, which is why both FadeOut overloads re-enable it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class FadeManager : MonoBehaviour
{
    public UnityEvent Event = new UnityEvent();   
    public UnityAction Action;
    public Image Mask;
    public string SceneName;
    public float Speed=2;

    private bool IsFadeIn;
    private float Timer;
    
    // Use this for initialization
	void Start ()
    {
        Timer = 0;
        IsFadeIn = true;
        Mask.color = Color.black;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // With Speed 2, Timer reaches 1 after half a second. Color.Lerp clamps at 1, so overshoot
        // is harmless.
        Timer += Time.deltaTime * Speed;

        if (IsFadeIn)
        {
            Mask.color = Color.Lerp(Color.black, Color.clear, Timer);
        }
        else {
            Mask.color = Color.Lerp(Color.clear, Color.black, Timer);
        }      

        if (Timer >= 1) {
            if (!IsFadeIn)
            {
                // Only a fade-out fires the event. A finished fade-in hides the mask instead, so
                // it no longer covers the screen.
                Event.Invoke();
            }
            else {
                Mask.gameObject.SetActive(false);
            }
            this.enabled = false;
        }
	}

    //執行淡出
    public void FadeOut() {
        Mask.gameObject.SetActive(true);
        Action = ChangerScene;
        // Removing listeners first keeps repeated calls from stacking extra ChangerScene
        // listeners.
        Event.RemoveAllListeners();
        Event.AddListener(Action);

        Timer = 0;
        IsFadeIn = false;

        this.enabled = true;
    }

    //執行淡出(跳換場景)
    public void FadeOut(string _SceneName)
    {
        // Works like the parameterless overload, but replaces the target scene first.
        SceneName = _SceneName;
        Mask.gameObject.SetActive(true);
        Action = ChangerScene;
        Event.RemoveAllListeners();
        Event.AddListener(Action);

        Timer = 0;
        IsFadeIn = false;

        this.enabled = true;
    }

    public void ChangerScene() {
        SceneManager.LoadScene(SceneName);
    }
}
