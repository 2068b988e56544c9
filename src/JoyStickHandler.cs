/*
 * Subscribes to the assigned joystick's movement event in Start and raises the static
 * onJoyStickRotate on each move, discarding the vector; nothing is raised without subscribers.
 */
using UnityEngine;
using System;

public class JoyStickHandler : MonoBehaviour
{
    public CNAbstractController MovementJoystick;

    public static event Action onJoyStickRotate;

    private void Start()
    {
        MovementJoystick.ControllerMovedEvent += OnJoyStickMoved;
    }

    void OnJoyStickMoved(Vector3 movement, CNAbstractController arg2)
    {
        if (onJoyStickRotate != null)
        {
            onJoyStickRotate();
        }
    }
}
