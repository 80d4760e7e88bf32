/*
 * Forces landscape and stretches this object's x scale and x position by how much wider the screen
 * is than an 800x480 layout. MultiScaleX applies the same stretch to the position of any object
 * passed in.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour {

    public float x, y;

    private SpriteRenderer render;

    void Start() {

        x = 800;
        y = 480;

        Screen.orientation = ScreenOrientation.LandscapeLeft;

        render = gameObject.GetComponent<SpriteRenderer>().renderer as SpriteRenderer;

        // The factor is (480/800) times the screen aspect. For example, at 1280x720 it is 0.6 *
        // 1.778 ≈ 1.067, so an x scale of 1 becomes about 1.067.
        float scale_x_new = gameObject.transform.localScale.x * 480 / 800 * Screen.width / Screen.height;

        gameObject.transform.localScale = new Vector3(scale_x_new, gameObject.transform.localScale.y, gameObject.transform.localScale.z);


        float pos_x_new = gameObject.transform.localPosition.x * 480 / 800 * Screen.width / Screen.height;

        gameObject.transform.localPosition = new Vector3(pos_x_new, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
    }
    public static void MultiScaleX(GameObject obj) {

        float pos_x_new = obj.transform.localPosition.x * 480 / 800 * Screen.width / Screen.height;

        obj.transform.localPosition = new Vector3(pos_x_new, obj.transform.localPosition.y, obj.transform.localPosition.z);

    }
   
}
