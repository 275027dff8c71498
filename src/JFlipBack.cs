/*
 * Rights the object when R is pressed: it stops the rigidbody, keeps only yaw nudged by five times
 * the Horizontal axis, clears pitch and roll, and lifts it one unit.
 */
using UnityEngine;

public class JFlipBack : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKeyDown("r"))
        {

            rigidbody.velocity = new Vector3(0, 0, 0);
            Vector3 ea = transform.localRotation.eulerAngles;
            ea.x = 0;
            ea.y = Mathf.Repeat(ea.y + Input.GetAxis("Horizontal") * 5, 360);
            ea.z = 0;
            transform.localRotation = Quaternion.Euler(ea);
            transform.localPosition = transform.localPosition + Vector3.up;
        }
    }
}
