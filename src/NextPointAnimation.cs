/*
 * Bobs the object up and down. Each time the timer, scaled by speed, reaches 1, the position
 * toggles between the start position and 0.05 units below it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextPointAnimation : MonoBehaviour
{
    public Vector3 originPos;
    public float speed;
    private float timer;

    private void Start()
    {
        // The start position is captured once, so Update keeps returning the object to it.
        originPos = transform.position;
    }

    private void Update()
    {
        timer += Time.deltaTime * speed;

        if(timer >= 1)
        {
            if(transform.position == originPos)
            {
                transform.position = originPos - new Vector3(0, 0.05f, 0);
            }
            else
            {
                transform.position = originPos;
            }
            timer = 0;
        }
    }
}
