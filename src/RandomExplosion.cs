using UnityEngine;
using System.Collections;

public class RandomExplosion : MonoBehaviour {

	public AudioManager am;

	// Use this for initialization
	void Start () {
		StartCoroutine(explode());
	}

	// After a short random delay the explosion sounds; am is handed on right after AddComponent,
	// before AddExplosionSound's Start runs.
	IEnumerator explode() {
		yield return new WaitForSeconds(Random.Range(0.1f, 1.0f));
		AddExplosionSound sound = gameObject.AddComponent<AddExplosionSound>();
		sound.am = am;
	}
}
