/*
 * Turns a dial to show the car's drive layout, easing toward the target value each frame.
 */
using UnityEngine;

public class JDisplayDrive : MonoBehaviour
{
    public JCar car;
    private float reading;
    public float factor = 51;

    void Start()
    {

    }

    void Update()
    {
        int index = 0;
        switch (car.wheelDrive)
        {
            case JWheelType.Front:
                index = 0;
                break;
            case JWheelType.Back:
                index = 2;
                break;
            case JWheelType.All:
                index = 1;
                break;
        }
        // Front, All and Back map to 0, 1 and 2 times factor, i.e. 0, 51 and 102 degrees; each
        // frame closes a fifth of the remaining gap.
        reading = 0.8f * reading + 0.2f * index * factor;
        transform.localRotation = Quaternion.Euler(reading, 0, 0);
    }
}
