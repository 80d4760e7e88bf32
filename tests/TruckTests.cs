/*
 * Builds a 10000-mass truck with ten WheelColliders whose rpm is 10 per index. It then drives,
 * brakes, steers over named ground, and plays sounds through SimpleDriveScript, checking the
 * per-collider torques and angles it sets. The last test checks SmoothFollowCSharp settling behind
 * and facing the truck.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// SimpleDriveScript's drive, brake, sounds and game over, and SmoothFollowCSharp.
public class TruckTests : SceneTest {
	GameObject truck;
	SimpleDriveScript drive;

	public TruckTests() {
		truck = Make("Truck", 0, 0, 0, "Truck");
		truck.AddComponent<Rigidbody>().mass = 10000;
		drive = truck.AddComponent<SimpleDriveScript>();
		drive.wheels = Enumerable.Range(0, 10).Select(i => Make("Wheel Collider " + i).transform).ToArray();
		// The rpm values give the visible-wheel spin a worked number: collider 1 at 10 rpm turns
		// 10 × 360 / 60 = 60°/s, so 6° in a 0.1 s frame, and collider 2 turns 12°.
		for (int i = 0; i < 10; i++) drive.wheels[i].gameObject.AddComponent<WheelCollider>().rpm = 10 * i;
		drive.visibleWheels = Enumerable.Range(0, 10).Select(i => Make("Wheel " + i).transform).ToArray();
		drive.tailLights = Make("Tail Lights");
		drive.tailLights.SetActive(false);
		drive.engineStart = 1;
		drive.accelerator = 1;
		drive.centerOfMass_brake = new Vector3(0, 0, 1);
	}

	WheelCollider Collider(int n) {
		return drive.wheels[n].GetComponent<WheelCollider>();
	}

	[Fact]
	public void TheTruckSteersDrivesAndTurnsItsWheels() {
		drive.steer = 12;
		Host.Frame(0.1f);

		Assert.Equal(12, Collider(0).steerAngle);
		Assert.Equal(12, Collider(1).steerAngle);
		Assert.Equal(30, Collider(4).motorTorque);
		Assert.Equal(30, Collider(5).motorTorque);
		Assert.Equal(0, Collider(8).motorTorque);
		// busSpeed 10 matches collider 1's rpm.
		Assert.Equal(10, drive.busSpeed);
		Assert.Equal(6, drive.visibleWheels[1].eulerAngles.x, 3);
		Assert.Equal(12, drive.visibleWheels[2].eulerAngles.x, 3);
	}

	[Fact]
	public void BrakingSplitsTheBrakeByMassAndCutsTheDrive() {
		drive.applyBreak();
		Play(2);

		Assert.True(drive.tailLights.activeSelf);
		// With mass 10000, colliders 0 and 1 get 250 of brake torque and colliders 2, 3, 6 and 7
		// get 500, while the powered colliders lose their motor torque.
		Assert.Equal(250, Collider(0).brakeTorque);
		Assert.Equal(250, Collider(1).brakeTorque);
		Assert.All(new[] { 2, 3, 6, 7 }, n => Assert.Equal(500, Collider(n).brakeTorque));
		Assert.All(new[] { 4, 5, 8, 9 }, n => Assert.Equal(0, Collider(n).motorTorque));
		// While braking, the centre of mass is moved to centerOfMass_brake.
		Assert.Equal(1, truck.rigidbody.centerOfMass.z);
	}

	[Fact]
	public void ReleasingTheBrakeClearsItAndTheLights() {
		drive.applyBreak();
		Play(2);
		drive.releaseBreak();
		Play(2);

		Assert.False(drive.tailLights.activeSelf);
		Assert.All(new[] { 0, 1, 2, 3, 6, 7 }, n => Assert.Equal(0, Collider(n).brakeTorque));
		Assert.Equal(30, Collider(4).motorTorque);
		Assert.Equal(0, truck.rigidbody.centerOfMass.z);
	}

	[Fact]
	public void SteeringIsZeroedOverObject002() {
		// The ground sits 10 below the truck. Steering is kept until the object under it is
		// renamed Object002.
		GameObject ground = Sphere("Ground", 0, -10, 0, 2);
		drive.steer = 12;
		Host.Frame(0.1f);
		Assert.Equal(12, Collider(0).steerAngle);

		ground.name = "Object002";
		Host.Frame(0.1f);
		Assert.Equal(0, Collider(0).steerAngle);
	}

	[Fact]
	public void CollidersEightAndNineDriveOnlyForTruckOneOrThree() {
		// The PlayerPrefs value "Truck" decides whether colliders 8 and 9 are powered: 2 leaves
		// them at 0, and 3 gives them 30 like colliders 4 and 5.
		PlayerPrefs.SetInt("Truck", 2);
		Host.Frame(0.1f);
		Assert.Equal(0, Collider(9).motorTorque);

		PlayerPrefs.SetInt("Truck", 3);
		Host.Frame(0.1f);
		Assert.Equal(30, Collider(8).motorTorque);
		Assert.Equal(30, Collider(9).motorTorque);
	}

	[Fact]
	public void TheLifterSoundPlaysAndStops() {
		Host.Frame(0.1f);
		drive.playLifterSound();
		AudioSource source = truck.GetComponent<AudioSource>();
		Assert.Equal("Hydraulic Lift Up", source.clip.name);
		Assert.True(source.isPlaying);

		drive.stopLifterSound();
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void ASoundMissingFromResourcesLeavesNoClip() {
		string sounds = Path.Combine(System.AppContext.BaseDirectory, "Resources", "Sounds");
		// Renames garbageSound.wav under Resources/Sounds in the test's base directory so it can't
		// be loaded. The finally block restores it so other tests still find it.
		File.Move(Path.Combine(sounds, "garbageSound.wav"), Path.Combine(sounds, "away.wav"));
		try {
			Host.Frame(0.1f);
			drive.playGarbageSound();
			Assert.Null(truck.GetComponent<AudioSource>().clip);
			Assert.False(truck.GetComponent<AudioSource>().isPlaying);
		} finally {
			File.Move(Path.Combine(sounds, "away.wav"), Path.Combine(sounds, "garbageSound.wav"));
		}
	}

	[Fact]
	public void GameOverIsLoaded() {
		drive.loadNextLevel();
		Assert.Equal("Game Over", Application.loadedLevelName);
	}

	[Fact]
	public void TheFollowCameraSitsBehindTheTruckLookingAtIt() {
		truck.transform.position = new Vector3(10, 0, 20);
		truck.transform.eulerAngles = new Vector3(0, 90, 0);
		GameObject view = Make("Follow Camera", 0, 5, 0);
		view.AddComponent<SmoothFollowCSharp>();
		// While the truck is inactive, the camera stays exactly where it was made.
		truck.SetActive(false);
		Host.Frame(0.1f);
		Assert.Equal(new Vector3(0, 5, 0), view.transform.position);
		truck.SetActive(true);
		Play(100);

		// After 10 s, the truck at (10, 0, 20) facing +x has the camera 6 behind it on x, at
		// height 4.5, with z unchanged at 20. The dot product of 1 checks that the camera looks
		// straight at the truck.
		Assert.Equal(4, view.transform.position.x, 3);
		Assert.Equal(4.5f, view.transform.position.y, 3);
		Assert.Equal(20, view.transform.position.z, 3);
		Vector3 toTruck = (truck.transform.position - view.transform.position).normalized;
		Assert.Equal(1, Vector3.Dot(view.transform.TransformDirection(Vector3.forward), toTruck), 4);
	}
}
