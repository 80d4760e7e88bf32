/*
 * Gives its object an AudioSource at Start, which playTankFire then loads with tankFire and plays.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public AudioClip tankFire;

	// Use this for initialization
	void Start () {
		gameObject.AddComponent<AudioSource>();
	}

	public void playTankFire(){
		audio.clip = tankFire;
		audio.Play();
	}
}
