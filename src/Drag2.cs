/*
 * Clears the static truckblast flag each time a Drag2 object wakes.
 */
using UnityEngine;

public class Drag2 : MonoBehaviour {
	public static bool truckblast;

	void Awake()
	{
		truckblast = false;
	}
}
