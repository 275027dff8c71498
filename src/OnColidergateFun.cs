/*
 * Swings gaterod to a z rotation of -30 over 2.5 s when an object named sidecoliders enters this
 * trigger, in every scene but LEVEL1.
 */
using UnityEngine;

public class OnColidergateFun : MonoBehaviour {
	public GameObject gaterod;
	// Use this for initialization
	void Start () {
	
	}
	 
	void OnTriggerEnter (Collider col)
	{
		 if(col.gameObject.name == "sidecoliders" && Application.loadedLevelName != "LEVEL1")
		{
		print("truck is triggered with gate colider"); 
			iTween.RotateTo (gaterod.gameObject, iTween.Hash ("z", -30,"time",2.5));
		}
	}
}
