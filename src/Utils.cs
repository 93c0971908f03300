using UnityEngine;

/// <summary>
/// Turns a length of the 960 × 640 reference layout into pixels of the current screen.
/// </summary>
public class Utils {

	public static float getX(float width)
	{
		return width * Screen.width / 960;
	}

	public static float getY(float height)
	{
		return height * Screen.height / 640;
	}
}
