using UnityEngine;

public class tyrerotate : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns a fixed 4 degrees per frame about x, so the spin speed follows the frame rate.
		transform.Rotate(-4,0,0);
	}
}
