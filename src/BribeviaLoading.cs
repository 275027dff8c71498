/*
 * Runs a loading screen: fades plystore out over 1.5 s, fades timuzlogo in from transparent after
 * 2 s, spins this object 3 degrees per frame and animates trailing dots on loadingTxt.
 */
using UnityEngine;

public class BribeviaLoading : MonoBehaviour {

	public GameObject timuzlogo;
	public GameObject plystore;
	public TextMesh loadingTxt;
	// Use this for initialization
	void Awake () {
		loadingTxt.text = "Loading.";
		iTween.FadeTo(plystore,iTween.Hash("a", 0, "time", 1.5, "delay", 0));
		iTween.FadeFrom(timuzlogo,iTween.Hash("a", 0, "time", 2, "delay", 2));
		InvokeRepeating("loadingprogress",1.0f, 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.back * 3);
	}
	
	void loadingprogress(){
		
		loadingTxt.text = loadingTxt.text + ".";
		if(loadingTxt.text.Length  > 10)
		{
			loadingTxt.text="Loading.";
		}
	}
}
