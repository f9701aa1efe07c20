/*
 * Shows "+value" labels by reusing disabled Num components and makes a new child label only when
 * every pooled one is busy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class NumPool : MonoBehaviour
{
    public GameObject NumObj;
    public List<Num> Num_Pool;

    public void GetNum(int _Value, Vector3 _Pos)
    {
        Num _NumObj = null;
        // The label starts 1.5 units above the given point and takes the pool's own z.
        _Pos = new Vector3(_Pos.x, _Pos.y + 1.5f, transform.position.z);
        for (int i = 0; i < Num_Pool.Count; i++)
        {
            // The loop does not stop at a match, so the last disabled label in the list is taken.
            if (Num_Pool[i].enabled == false)
            {
                _NumObj = Num_Pool[i];
            }
        }
        if (_NumObj == null)
        {
            GameObject _Obj = Instantiate(NumObj, transform.position, Quaternion.identity);
            _Obj.transform.SetParent(transform);
            _Obj.transform.localScale = Vector3.one;
            _NumObj = _Obj.GetComponent<Num>();
            Num_Pool.Add(_NumObj);
        }

        _NumObj.SetValue(_Value, _Pos);
    }
}
