/*
 * Turns the speedometer needle by CurrentSpeed times factor and drives odometer dials from
 * TotalDistance, with dials[0] as the lowest shown digit.
 */
using UnityEngine;

public class JDisplaySpeed : MonoBehaviour
{

    public JCar car;
    public Transform[] dials;
    public float factor = 1.2f;

    void Start()
    {

    }

    void Update()
    {

        transform.localRotation = Quaternion.Euler(0, car.CurrentSpeed * factor, 0);

        // Negative totals wrap by adding 100000000. The lowest two digits are not shown but roll
        // the next dial: 1995 gives head 95, so dial 0 shows 9 at 358.2 degrees and, because that
        // digit is 9, dial 1 also moves on to 70.2 degrees.
        int nn = (int)car.TotalDistance;
        if (nn < 0)
        {
            nn = 100000000 + nn;
        }
        int head = nn % 100;
        nn = nn / 100;
        for (int i = 0; i < dials.Length; i++)
        {
            int curr = nn % 10;
            float angle = (curr + head * 0.01f) * 36;
            if (curr < 9)
            {
                head = 0;
            }
            nn = nn / 10;
            dials[i].localRotation = Quaternion.Euler(-angle, 0, 0);
        }
    }
}
