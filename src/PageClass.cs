/*
 * Base for pages opened by PageControl; Init does nothing unless overridden.
 */
using UnityEngine;

public class PageClass : MonoBehaviour
{
    public LocalDataManager LocalData_Manager;

    public virtual void Init()
    {

    }
}
