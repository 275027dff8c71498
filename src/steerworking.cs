using UnityEngine;

/// <summary>
/// The steering wheel: wheelAngle is the angle of the finger on it, in degrees clockwise from the
/// top, and 0 when let go. It sits on the side stored under Steersetting.SteerSelection. Turning it
/// moves the level-1 tutorial on from step 2.
/// </summary>
public class steerworking : MonoBehaviour {

	public static float wheelAngle;

	void Start () {
		Vector3 pos = transform.position;
		pos.x = PlayerPrefs.GetString(Steersetting.SteerSelection) == "Left" ? 0.05f : 0.8f;
		transform.position = pos;
		wheelAngle = 0;
	}

	void Update () {
		wheelAngle = 0;
		Rect wheel = guiTexture.GetScreenRect();
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && wheel.Contains(touch.position))
			{
				wheelAngle = Mathf.Atan2(touch.position.x - wheel.center.x, touch.position.y - wheel.center.y) * Mathf.Rad2Deg;
				multitouch.tutorialstep(2);
			}
		}
	}
}
