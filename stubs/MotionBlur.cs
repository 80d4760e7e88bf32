// Stand-in for MotionBlur, an image effect that is not here: only the field that src/ reads and
// writes. It blurs nothing.
using UnityEngine;

public class MotionBlur : MonoBehaviour {
	public float blurAmount = 0.8f;
}
