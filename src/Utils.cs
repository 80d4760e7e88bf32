using UnityEngine;

/// <summary>
/// Turns a length laid out for the 800x480 screen into the real screen's.
/// </summary>
public class Utils {

	public static float getX(float x) {
		return x * Screen.width / 800;
	}

	public static float getY(float y) {
		return y * Screen.height / 480;
	}
}
