using UnityEngine;

/// <summary>
/// The pause screen. JControlledCar's PageUp shows it and hides newplayerbtns; PageDown undoes that.
/// </summary>
public class pausescreen : MonoBehaviour {

	public static pausescreen Instance;
	public static GameObject newplayerbtns;

	void Awake () {
		Instance = this;
		newplayerbtns = GameObject.Find("newplayerbtns");
	}

	public void PageDown () {
		JControlledCar.ispaused = false;
		gameObject.SetActive(false);
		newplayerbtns.SetActive(true);
		Time.timeScale = 1;
		AudioListener.volume = mute.mute1 ? 0 : 1;
	}
}
