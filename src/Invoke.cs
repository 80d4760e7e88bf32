using UnityEngine;

public class Invoke : MonoBehaviour {
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
		// The object stays hidden 0.2 of every 0.5 seconds of fixed time, which is 40%.
		if (Time.fixedTime % 0.5 < 0.2) { //true from 0s to 0.2s and then from 0.5s to 0.7s, 1s to 1.2s etc
		    renderer.enabled = false; //make the object "disappear"
		} else {
		    renderer.enabled = true; //make the object visible
		}
	}
}
