using UnityEngine;

/// <summary>
/// Holds three scene references; Start and Update do nothing.
/// </summary>
public class Steerinselpage : MonoBehaviour {
	public GameObject homebtn;
	public GameObject steeringnext;
	public GameObject steer_title;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
