using UnityEngine;

/// <summary>
/// Turns by y and z degrees every frame, so spin speed follows frame rate.
/// </summary>
public class carRevolveAnim : MonoBehaviour
{
	public float z;
	public float y;
	
		// Update is called once per frame
		void Update ()
		{
			transform.Rotate(new Vector3(0,y,z));
		}
}
