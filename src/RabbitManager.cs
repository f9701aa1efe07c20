/*
 * Drives the rabbit on the main screen. After every three seconds of standing still it walks to a
 * random point, stands up, or plays a chapter action, and Move slides it toward its target each
 * frame. Each animation change records the animation's name in currentAnim. It shows the photo
 * button only if that name's PlayerPrefs key is still 0. TakePhoto sets the key to 1, which the
 * picture album reads as unlocked. From story index 22 on, the rabbit stays in its sick pose and
 * this component disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class RabbitManager : MonoBehaviour
{
    LocalDataManager LocalData_Manager;
    public Animator Anim;
    bool IsWalk;
    int ActionNum;
    float Timer;
    public Vector3 TargetPos;
    public Vector2 RangeX;
    public Vector2 RangeY;
    float MoveValue;

    public Button TakePhoto_Btn;
    public FlashAnim Flash_Anim;

    public string currentAnim;

    public AudioControl SE;

    const float Speed = .001f;
    private void Start()
    {
        SE = FindObjectOfType<AudioControl>();
        LocalData_Manager = FindObjectOfType<LocalDataManager>();
        if(LocalData_Manager.Player_Data.StoryIndex >= 22)
        {
            currentAnim = "sick";
            if (PlayerPrefs.GetInt(currentAnim) == 0)
            {
                TakePhoto_Btn.gameObject.SetActive(true);
            }
            else
            {
                TakePhoto_Btn.gameObject.SetActive(false);
            }
            Anim.SetTrigger("sick");
            // The animator is detached from this object and the component is disabled, so Update
            // never runs the wandering logic.
            Anim.transform.SetParent(null);
            enabled = false;
        }

        // ActionNum counts idle ticks toward a chapter action. Starting it between 0 and 2 varies
        // how soon the first action comes.
        ActionNum = Random.Range(0,3);
    }

    private void OnEnable()
    {
        Timer = 0;
        IsWalk = false;
        ResetAnim();

        if (PlayerPrefs.GetInt(currentAnim) == 0)
        {
            TakePhoto_Btn.gameObject.SetActive(true);
        }
        else
        {
            TakePhoto_Btn.gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        if (IsWalk)
        {
            Move();
        }
        else
        {
            Timer += Time.deltaTime;
            if(Timer >= 3)
            {
                // Once ActionNum reaches 5, a chapter action replaces the walk. Random.Range
                // excludes its int maximum, so with Chapter 2 it picks ch1 to ch3.
                if (ActionNum >= 5)
                {
                    int _max = LocalData_Manager.Player_Data.Chapter + 2;
                    int _random = Random.Range(1, _max);
                    PlayAction(_random);
                    ActionNum = Random.Range(0, 3);
                }
                else
                {
                    // The result is 0 to 8. Only 8 makes the rabbit stand, about one tick in nine,
                    // and every other value makes it walk.
                    int _random = Random.Range(0, 9);
                    ActionNum++;
                    if(_random> 7)
                    {
                        stand();
                    }
                    else
                    {
                        Walk();
                    }
                }

                Timer = 0;
            }
        }
    }

    private void Move()
    {
        float _dis = Vector3.Distance(gameObject.transform.position,TargetPos);
        // The step grows as the remaining distance shrinks, and Lerp starts from the current
        // position each frame. MoveValue keeps adding up until it reaches 1, and the rabbit then
        // lands on TargetPos. At distance 2 the first step adds 0.0005. Progress is counted per
        // frame and not scaled by Time.deltaTime.
        MoveValue += Speed / _dis;
        gameObject.transform.position = Vector3.Lerp(gameObject.transform.position,TargetPos,MoveValue);
        if (MoveValue >= 1)
        {
            MoveValue = 0;
            IsWalk = false;
            Anim.SetTrigger("Idle");
            currentAnim = "Idle";
            if (PlayerPrefs.GetInt(currentAnim) == 0)
            {
                TakePhoto_Btn.gameObject.SetActive(true);
            }
            else
            {
                TakePhoto_Btn.gameObject.SetActive(false);
            }
        }
    }

    public void ResetAnim()
    {
        Anim.ResetTrigger("Idle");
        Anim.ResetTrigger("Run");
        Anim.ResetTrigger("stand");
        Anim.ResetTrigger("ch1");
        Anim.ResetTrigger("ch2");
        Anim.ResetTrigger("ch3");
        Anim.ResetTrigger("ch4");
    }

    private void Idle()
    {
        Timer = 0;
        IsWalk = false;
        ResetAnim();
        Anim.SetTrigger("Idle");
        currentAnim = "Idle";
        if (PlayerPrefs.GetInt(currentAnim) == 0)
        {
            TakePhoto_Btn.gameObject.SetActive(true);
        }
        else
        {
            TakePhoto_Btn.gameObject.SetActive(false);
        }
    }

    private void Walk()
    {
        TargetPos = RandomPos();
        IsWalk = true;
        ResetAnim();
        Anim.SetTrigger("Run");
        currentAnim = "Run";
        if (PlayerPrefs.GetInt(currentAnim) == 0)
        {
            TakePhoto_Btn.gameObject.SetActive(true);
        }
        else
        {
            TakePhoto_Btn.gameObject.SetActive(false);
        }
    }

    Vector3 RandomPos()
    {
        float _x = Random.Range(RangeX.x,RangeX.y);
        float _y = Random.Range(RangeY.x, RangeY.y);
        // z follows y, so a smaller y gives a smaller z. The sprite flips through localScale x to
        // face the direction of the walk.
        Vector3 _pos = new Vector3(_x,_y,_y/10);
        int _way = _pos.x > gameObject.transform.position.x ? 1:-1 ;
        gameObject.transform.localScale = new Vector3(_way,1,1);
        return _pos;
    }

    void stand()
    {
        ResetAnim();
        Anim.SetTrigger("stand");
        currentAnim = "stand";
        if (PlayerPrefs.GetInt(currentAnim) == 0)
        {
            TakePhoto_Btn.gameObject.SetActive(true);
        }
        else
        {
            TakePhoto_Btn.gameObject.SetActive(false);
        }
    }

    public void PlayAction(int _Index)
    {
        ResetAnim();
        Anim.SetTrigger("ch" + _Index);
        currentAnim = "ch" + _Index;
        print("currentAnim:" + currentAnim);
        if (PlayerPrefs.GetInt(currentAnim) == 0)
        {
            TakePhoto_Btn.gameObject.SetActive(true);
        }
        else
        {
            TakePhoto_Btn.gameObject.SetActive(false);
        }

        IsWalk = false;
        Timer = 0;
        MoveValue = 0;
    }

    public void ActionOver()
    {
        // Returns the rabbit to idle and restarts the three-second timer.
        Idle();
    }

    public void TakePhoto()
    {
        // Marks the current animation as photographed. PicturePage reads this same key as the
        // album status.
        PlayerPrefs.SetInt(currentAnim, 1);
        Flash_Anim.SetFlish();
        SE.PlayAudio("TalkPhoto");
        TakePhoto_Btn.gameObject.SetActive(false);
    }
}
