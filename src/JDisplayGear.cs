/*
 * Rotates a gear indicator about x to CurrentGear times factor, e.g. gear 2 gives -72 degrees,
 * easing a fifth of the way each frame.
 */
using UnityEngine;

public class JDisplayGear : MonoBehaviour
{
    public JCar car;
    private float reading;
    public float factor = -36;


    void Start()
    {

    }

    void Update()
    {
        reading = 0.8f * reading + 0.2f * car.CurrentGear * factor;
        transform.localRotation = Quaternion.Euler(reading, 0, 0);
    }

}
