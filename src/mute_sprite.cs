/*
 * Shows one of two child sprites for the sound setting stored as the string "muteon". Start writes
 * "false" when the key is missing and shows the matching sprite. ChangeTheDamnSprite flips the
 * stored value and both sprites together.
 */
using UnityEngine;

public class mute_sprite : MonoBehaviour {

	public GameObject soundon;
	public GameObject soundoff;

	public static mute_sprite mee;

	void Start () {

		mee = this;
		if (!PlayerPrefs.HasKey("muteon"))
		{
			PlayerPrefs.SetString("muteon", "false");
		}

		if (PlayerPrefs.GetString("muteon") == "true") {
			soundon.SetActive (false);
			soundoff.SetActive(true);
		}
		else{
			soundon.SetActive (true);
			soundoff.SetActive(false);
		}
	}

	public void ChangeTheDamnSprite ()
	{
		if (PlayerPrefs.GetString("muteon") == "true") {
			PlayerPrefs.SetString("muteon", "false");
			soundon.SetActive (true);
			soundoff.SetActive(false);
		}
		else{
			PlayerPrefs.SetString("muteon", "true");
			soundon.SetActive (false);
			soundoff.SetActive(true);
		}
	}
}
