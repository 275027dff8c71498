/*
 * Moves playiCon after a one-second delay and fades this object's materials from opaque to
 * transparent over 2.5 s, then back in over the next 2.5 s.
 */
using UnityEngine;

public class fade : MonoBehaviour {
	public GameObject playiCon;
	// Use this for initialization
	void Start () {
	anim();
	FadeOut();
	Invoke("FadeIn",2.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void FadeOut(){
		
		iTween.ValueTo(gameObject,iTween.Hash("from", 1f,"to", 0f, "time",2.5f, "easetype", "linear", "onupdate", "setAlpha"));
	}
	
	public void FadeIn(){
		
		iTween.ValueTo(gameObject,iTween.Hash("from", 0F,"to", 1f, "time",2.5f, "easetype", "linear", "onupdate", "setAlpha"));
	}
	
	
	
	void anim(){
		iTween.MoveTo(playiCon,iTween.Hash("z",29.73102f,"y",11.483792f,"time",1f,"delay",1.0,"easeType","easeOut"));
	}
	
	
	public void setAlpha(float newAlpha)
	{
		// iTween calls setAlpha by name on each update with the tweened value, and only alpha
		// changes on each material.
		foreach (Material material in renderer.materials) {
			material.color = new Color(material.color.r, material.color.g, material.color.b, newAlpha);
		}
	}
}
