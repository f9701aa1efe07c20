using UnityEngine;

public class Follow : MonoBehaviour
{
    public float Space;
    public Transform Target;

    // Update is called once per frame
    void Update()
    {
        // Keeps its own z and sits Space units above the target.
        this.transform.position = new Vector3(Target.transform.position.x, Target.transform.position.y + Space, this.transform.position.z);
    }
}
