/*
 * Spins this object 3 degrees per frame, fades bg in after 1 s, and every 0.5 s grows loadingTxt
 * from "Loading." to "Loading...", then resets it.
 */
using UnityEngine;

public class loadRotater : MonoBehaviour {

	public GameObject bg;
	public TextMesh loadingTxt;
	// Use this for initialization
	void Awake () {
		loadingTxt.text = "Loading.";
		iTween.FadeFrom(bg,iTween.Hash("a",0,"time",2,"delay",1));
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
