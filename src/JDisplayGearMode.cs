/*
 * Tilts a switch to 0 degrees in automatic mode and 35 degrees in manual mode, easing a fifth of
 * the way each frame.
 */
using UnityEngine;

public class JDisplayGearMode : MonoBehaviour
{
    public JControlledCar car;
    private float reading;
    public float factor = 35;


    void Start()
    {

    }

    void Update()
    {
        reading = 0.8f * reading + 0.2f * (car.automatic ? 0 : 1) * factor;
        transform.localRotation = Quaternion.Euler(reading, 0, 0);
    }

}
