using UnityEngine;

/// <summary>
/// Scales a rect from the 1280x480 reference layout to the screen.
/// </summary>
public class ScaleController
{
	public static Rect scaledRect(float x, float y, float width, float height)
	{
		float sx = Screen.width / 1280f;
		float sy = Screen.height / 480f;
		return new Rect(x * sx, y * sy, width * sx, height * sy);
	}
}
