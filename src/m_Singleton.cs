/*
 * Base for the objects SingletonObject activates in turn; each sets IsLoadOver when ready.
 */
using UnityEngine;

public class m_Singleton : MonoBehaviour
{
    ///Load完成時啟用
    public bool IsLoadOver;
}
