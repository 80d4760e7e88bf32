using UnityEngine;

public class AddExplosionSound : MonoBehaviour {

	public AudioManager am;
	// Use this for initialization
	void Start () {
		// am must already be assigned when Start runs, for example set right after AddComponent,
		// because Start runs later.
		am.playTankFire();
		
	}
}
