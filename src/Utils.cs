using UnityEngine;

/// <summary>
/// Scales a value laid out for an 800x480 screen to the screen in use.
/// </summary>
public class Utils {

	public static float getX(float x)
	{
		return x * Screen.width / 800f;
	}

	public static float getY(float y)
	{
		return y * Screen.height / 480f;
	}
}
