/*
 * Turns a tachometer needle about y to MotorRPM times factor, e.g. 2700 gives about 100 degrees,
 * and eases toward 0 while the motor is off.
 */
using UnityEngine;

public class JDisplayRPM : MonoBehaviour
{
    public JCar car;
    private float reading;
    public float factor = 0.0372f;


    void Start()
    {

    }

    void Update()
    {
        reading = 0.8f * reading + 0.2f * (car.MotorRunning ? (car.MotorRPM * factor) : 0);
        transform.localRotation = Quaternion.Euler(0, reading, 0);
    }
}
