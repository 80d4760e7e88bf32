/*
 * Tilts the object 10 degrees about x at start, then a coroutine undoes the tilt two seconds
 * later.
 */
using UnityEngine;
using System.Collections;

public class YieldTestScript : MonoBehaviour {

	IEnumerator tiltForTwoSeconds() {
		Debug.Log("Do now");
		transform.Rotate(10,0,0); 

        yield return new WaitForSeconds(2);

		transform.Rotate(-10,0,0); 
        Debug.Log("Do 2 seconds later");
    }
	void Start () {
		StartCoroutine(tiltForTwoSeconds());
	}
	// Update is called once per frame
	void Update () {
	}
}
