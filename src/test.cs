/*
 * Holding Space for five seconds in total, summed across presses, sets LocalDataManager's IsTest.
 * It then plays the se_ok sound and disables this component.
 */
using UnityEngine;

public class test : MonoBehaviour
{
    public LocalDataManager LocalData_Manager;
    public float TestTimer;

    public AudioControl SE;

    void Update()
    {
        if (TestTimer >= 5)
        {
            LocalData_Manager.IsTest = true;
            this.enabled = false;
            SE.PlayAudio("se_ok");

        }
        else
        {
            if (Input.GetKey(KeyCode.Space))
            {
                TestTimer += Time.deltaTime;
            }
        }
       
    }
}
