// Stand-in for iTween, a tween library that is not here: only the camera fade that src/ calls. It keeps
// the screen overlay's amount, which moves from one value to the other over "time" as Time.time goes
// on; the host reads it as cameraFadeAmount. Nothing is drawn.
using System.Collections;
using UnityEngine;

public class iTween {
	static float from, to, start, duration;

	public static float cameraFadeAmount {
		get { return duration <= 0 ? to : Mathf.Lerp(from, to, (Time.time - start) / duration); }
	}

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	// The overlay is there from the start, clear, and keeps whatever fade is running.
	public static void CameraFadeAdd() { }

	// From the amount now to the one given.
	public static void CameraFadeTo(Hashtable args) { Fade(cameraFadeAmount, (float)args["amount"], (float)args["time"]); }

	// From the amount given back to the one now.
	public static void CameraFadeFrom(Hashtable args) { Fade((float)args["amount"], cameraFadeAmount, (float)args["time"]); }

	internal static void Fade(float a, float b, float time) {
		from = a;
		to = b;
		duration = time;
		start = Time.time;
	}
}
