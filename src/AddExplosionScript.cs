/*
 * On exiting a trigger tagged "safeZone", an object tagged "car" gets a RandomExplosion component
 * that is handed this AudioManager. Entering an "End" trigger takes 5 from Constants.health and
 * vibrates the device.
 */
using UnityEngine;

public class AddExplosionScript : MonoBehaviour {

	public AudioManager am;

	// Use this for initialization
	void Start () {
		

	}

	void OnTriggerExit(Collider other){
		Debug.Log("gameObject tag is: " + gameObject.tag);
		if (gameObject.tag == "1") {
			Debug.Log("true for ontriggerexit");
		}

		else if(other.gameObject.tag == "safeZone" && gameObject.tag == "car" && gameObject.tag != "1") {

			Debug.Log("safeZone Exitted");

			// Each qualifying exit adds another component, so repeated exits stack several of
			// them.
			RandomExplosion explosion = gameObject.AddComponent<RandomExplosion>();
			explosion.am = am;
		}


	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "End") {


			Constants.health -= 5;
			Handheld.Vibrate ();

		}
	}

}
