using UnityEngine;

/// <summary>
/// The play button of the truck picker: the truck on show, if unlocked, is the one the level
/// spawns, and the chosen level loads through the Loading scene.
/// </summary>
public class selectedBikeData : MonoBehaviour {

	public static string selectedbike;

	void OnMouseDown () {
		int truck = SelectCar.clickCount + 1;
		if (truck == 1 || PlayerPrefs.GetInt("Car" + truck) == 1)
		{
			selectedbike = "truck" + truck;
			Application.LoadLevel("Loading");
		}
	}
}
