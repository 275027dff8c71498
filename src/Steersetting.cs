/*
 * Saves the chosen steering side in PlayerPrefs and shows the GameObject for the opposite side.
 * Start puts this instance in mee so Onbtnclick can call ChangeTheDamnSprite.
 */
using UnityEngine;

public class Steersetting : MonoBehaviour {

	public GameObject rightsteer;
	public GameObject leftsteer;
	
	public static string SteerSelection="SteerSelection";
	
	
	
	// Use this for initialization
	
	public static Steersetting mee;

	void Start () {

		mee = this;
		// If no side has been saved yet, it defaults to "Right".
		if (!PlayerPrefs.HasKey(SteerSelection))
		{
			PlayerPrefs.SetString(SteerSelection , "Right");
		}
		
		if (PlayerPrefs.GetString(SteerSelection) == "Right") {
			rightsteer.SetActive (false);
			leftsteer.SetActive(true);
		} 
		else{
			rightsteer.SetActive (true);
			leftsteer.SetActive(false);
		}
	}
	

	public void ChangeTheDamnSprite ()
	{

		// Flips the saved side and swaps which object is visible, so the visible object always
		// belongs to the other side.
		if (PlayerPrefs.GetString(SteerSelection) == "Right") {
			PlayerPrefs.SetString(SteerSelection , "Left");
			rightsteer.SetActive (true);
			leftsteer.SetActive(false);
		} 
		else{
			PlayerPrefs.SetString(SteerSelection , "Right");
			rightsteer.SetActive (false);
			leftsteer.SetActive(true);
		}
	}
	
	
	
}
