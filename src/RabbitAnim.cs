/*
 * Forwards an animation's end callback to RabbitManager.ActionOver.
 */
using UnityEngine;

public class RabbitAnim : MonoBehaviour
{
    public RabbitManager Rabbit_Manager;
    public void ActionOver()
    {
        Rabbit_Manager.ActionOver();
    }
}
