using UnityEngine;

/// <summary>
/// Scales a size from a reference layout (the callers pass 1280x480) to the screen. The callers
/// divide Screen.width by ydashval for the width and by zval for the height.
/// </summary>
public class guiControl
{
	public static float ydashval;
	public static float zval;

	public static void buttoncalculations(float width, float height, float refwidth, float refheight)
	{
		ydashval = refwidth / width;
		zval = Screen.width / (height * Screen.height / refheight);
	}
}
