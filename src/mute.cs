using UnityEngine;

public class mute : MonoBehaviour 
{

	
	public static bool mute1 = false;
	// Sound info
	public Texture2D muteTex;
	public Texture2D unMuteTex;

	// Use this for initialization
	void Start () 
	{
	}
	
	
	// When we hit the speaker
	void OnMouseDown() 
	{
		print("OnMouseDown");
		// Which branch runs depends only on the stored "muteon" string, not on mute1. Any value
		// other than "false", including a missing key, takes the unmute branch.
		if (PlayerPrefs.GetString("muteon")=="false"){
		//mute the sound by setting the volume to 0 and change our mute state to true
		mute1 = true;
		AudioListener.volume = 0.0f;
		// Both branches swap the speaker sprite, so the icon follows each click.
		mute_sprite.mee.ChangeTheDamnSprite ();
		}else{

			 mute1 = false;
			
			AudioListener.volume = 1;

			mute_sprite.mee.ChangeTheDamnSprite ();
		}
	}
	
}
