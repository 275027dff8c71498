using UnityEngine;

/// <summary>
/// Loading scene: loads levelName after a short pause, so the loading screen shows.
/// </summary>
public class Loading : MonoBehaviour {

	public static string levelName;

	void Start () {
		Invoke("loadlevel", 2f);
	}

	void loadlevel () {
		Application.LoadLevel(levelName);
	}
}
