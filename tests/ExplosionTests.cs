/*
 * Puts a car-tagged sphere carrying AddExplosionScript inside a trigger tagged safeZone, then
 * moves it out or into other triggers. The tests check that a RandomExplosion is added and ends
 * with the AudioManager playing tankFire, and that entering the End trigger costs health and a
 * vibration.
 */
using UnityEngine;
using Xunit;

// AddExplosionScript -> RandomExplosion -> AddExplosionSound -> AudioManager, and the damage
// at the end.
public class ExplosionTests : SceneTest {
	AudioManager am;
	GameObject car;

	public ExplosionTests() {
		am = Make("Audio Manager").AddComponent<AudioManager>();
		am.tankFire = new AudioClip { name = "Tank Fire" };
		car = Sphere("Car", 0, 0, 0, 1, "car");
		car.AddComponent<AddExplosionScript>().am = am;
		Sphere("Safe Zone", 0, 0, 0, 5, "safeZone", true);
		// This first frame registers the car as inside the safe zone, so a later move out of the
		// zone counts as an exit.
		Host.Frame(0.1f);
	}

	void Leave() {
		// z 20 is beyond the zone's radius 5 plus the car's radius 1.
		car.transform.position = new Vector3(0, 0, 20);
		Host.Frame(0.1f);
	}

	[Fact]
	public void ACarLeavingTheSafeZoneSetsOffTheTankFire() {
		Leave();
		Assert.Single(car.GetComponents<RandomExplosion>());
		// The tank fire is expected within 12 frames, about 1.2 s, of the exit.
		Play(12);

		AudioSource source = am.GetComponent<AudioSource>();
		Assert.Same(am.tankFire, source.clip);
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void EnteringTheEndCostsFiveHealthAndVibratesOnce() {
		Sphere("End", 0, 0, 40, 3, "End", true);
		car.transform.position = new Vector3(0, 0, 40);
		Play(3);

		Assert.Equal(95, Constants.health);
		Assert.Equal(1, Handheld.vibrations);
	}

	[Fact]
	public void NothingButACarLeavingTheSafeZoneSetsOffAnExplosion() {
		// Entering and leaving a trigger tagged "zone", and a car tagged "1" leaving the safe
		// zone, must both add nothing.
		Sphere("Zone", 0, 0, 3, 1, "zone", true);
		car.transform.position = new Vector3(0, 0, 2.5f);
		Host.Frame(0.1f);
		car.transform.position = new Vector3();
		Host.Frame(0.1f);
		Assert.Empty(car.GetComponents<RandomExplosion>());

		car.tag = "1";
		Leave();
		Assert.Empty(car.GetComponents<RandomExplosion>());
	}

	[Fact]
	public void EachExitAddsAnotherExplosionThatSounds() {
		Leave();
		car.transform.position = new Vector3();
		Host.Frame(0.1f);
		Leave();
		Play(12);

		// Each exit adds its own RandomExplosion and its own AddExplosionSound, and every sound
		// holds the same AudioManager.
		Assert.Equal(2, car.GetComponents<RandomExplosion>().Length);
		AddExplosionSound[] sounds = car.GetComponents<AddExplosionSound>();
		Assert.Equal(2, sounds.Length);
		Assert.All(sounds, sound => Assert.Same(am, sound.am));
	}
}
