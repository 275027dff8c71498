using UnityEngine;

/// <summary>
/// Holds a texture field and an offset; Start and Update do nothing.
/// </summary>
public class dummyscript : MonoBehaviour {
	 GUITexture obj;
	  Vector3 objpos=new Vector3(50,0,0);
	 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	 
	}
}
