using UnityEngine;

/// <summary>
/// The on-screen pedals: accelG and deAccelG stay true while a finger holds the accelerator or the
/// brake. Pressing them moves the level-1 tutorial on from step 3 and step 4.
/// </summary>
public class multitouch : MonoBehaviour {

	public static GameObject controls;
	public static bool accelG;
	public static bool deAccelG;
	public GUITexture accelerator;
	public GUITexture brake;

	void Awake () {
		controls = gameObject;
		accelG = false;
		deAccelG = false;
	}

	void Update () {
		accelG = held(accelerator);
		deAccelG = held(brake);
		if (accelG)
		{
			tutorialstep(3);
		}
		if (deAccelG)
		{
			tutorialstep(4);
		}
	}

	public static bool held (GUITexture pedal) {
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && pedal.HitTest(touch.position))
			{
				return true;
			}
		}
		return false;
	}

	// Same pattern as the camera and gear steps: Tcount is the step done, tCount the next hint.
	public static void tutorialstep (int step) {
		JControlledCar car = JControlledCar.mee;
		if (car != null && !car.IsTutorialComplete() && car.tCount == step)
		{
			PlayerPrefs.SetInt("Tcount", step);
			car.tCount = step + 1;
			car.SetToAnimation(car.tCount);
		}
	}
}
