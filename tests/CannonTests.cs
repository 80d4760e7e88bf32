/*
 * Builds a cube1RayCast2 with every object it can reveal or hide, fires it at tagged spheres, then
 * steps frames to check the shared Constants flags, the explosion clone, the revealed aircraft and
 * the timed hand-over to the vehicle. Each shot is set up by Fire and one frame. Later Play calls
 * advance time in 0.1 s frames, so each assertion pins down roughly when a delayed effect happens.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// cube1RayCast2's shot, level progression and the hand-over to the vehicle.
public class CannonTests : SceneTest {
	cube1RayCast2 cannon;

	/// <summary>
	/// Objects the cannon may switch on start inactive through Hidden, and objects it may switch
	/// off start active through Make, so each test can tell which ones the script changed.
	/// </summary>
	public CannonTests() {
		cannon = Make("Cannon").AddComponent<cube1RayCast2>();
		// The template is tagged Explosion so the clone it spawns can be found by tag. The shot
		// test deactivates this template first, because FindGameObjectWithTag returns only active
		// objects.
		cannon.explosion = Make("Explosion", 0, -100, 0, "Explosion");
		cannon.jets = Hidden("Jet", 10);
		cannon.helis = Hidden("Heli", 10);
		cannon.cannonCanvas = Make("Cannon Canvas");
		cannon.userControls = Hidden("User Controls", 1)[0];
		cannon.cameraToVanish = Make("Cannon Camera");
		cannon.gunToVanish = Make("Cannon Gun");
		cannon.cameraToAppear = Hidden("Vehicle Camera", 1)[0];
		cannon.gunToAppear = Hidden("Vehicle Gun", 1)[0];
		cannon.humvee = Hidden("Humvee", 1)[0];
		cannon.redDestination = Make("Red Destination");
		cannon.firstTarget = Hidden("First Target", 1)[0];
	}

	/// <summary>
	/// Names each object with a trailing index, so Hidden("Jet", 2) gives "Jet 0" and "Jet 1", all
	/// inactive.
	/// </summary>
	static GameObject[] Hidden(string name, int count) {
		GameObject[] all = Enumerable.Range(0, count).Select(i => Make(name + " " + i)).ToArray();
		foreach (GameObject g in all) g.SetActive(false);
		return all;
	}

	/// <summary>
	/// A shot needs both flags. The no-shot test shows that callCheck alone fires nothing.
	/// </summary>
	static void Fire() {
		Constants.fireCheck = true;
		Constants.callCheck = true;
	}

	[Fact]
	public void ShotAtTargetOneRecordsItExplodesAndAdvancesTheLevelOnce() {
		GameObject target = Sphere("Target", 0, 0, 50, 2, "1");
		Fire();
		Host.Frame(0.1f);
		cannon.explosion.SetActive(false);
		GameObject clone = GameObject.FindGameObjectWithTag("Explosion");

		Assert.True(Constants.firstObjectiveCheck);
		// The clone's z is the target's centre, 50, not the sphere's near surface at 48, so the
		// clone is placed at the target rather than at the ray's hit point.
		Assert.Equal(50, clone.transform.position.z);
		Assert.True(cannon.helis[0].activeSelf);
		// With 0.1 s frames, the target outlives 0.2 s but not 0.4 s, and the clone outlives 3.0 s
		// but not 3.2 s.
		Play(1);
		Assert.True(target);
		Play(2);
		Assert.False(target);
		Assert.Equal(-1, Constants.JetsCount);
		Play(26);
		Assert.True(clone);
		Play(2);
		Assert.False(clone);
	}

	[Fact]
	public void LevelOneIsCompletedByTheSecondTarget() {
		Sphere("Target 1", 0, 0, 50, 2, "1");
		Sphere("Target 2", 0, 0, 80, 2, "2");
		Fire();
		Host.Frame(0.1f);
		// Clearing fireCheck between shots makes the second Fire a new press. With fire held
		// instead, the held-fire test shows the second target recorded but the level not advanced
		// again.
		Constants.fireCheck = false;
		Play(3);
		Fire();
		Host.Frame(0.1f);

		Assert.True(Constants.isLevelComplete);
		Assert.False(cannon.cannonCanvas.activeSelf);
		Assert.Equal(-1, Constants.HeliCount);
		Assert.Equal(-1, Constants.JetsCount);
	}

	[Fact]
	public void LevelSevensSixthTargetHandsOverToTheVehicle() {
		Constants.LevelNumber = 7;
		Sphere("Target", 0, 0, 50, 2, "6");
		Fire();
		Host.Frame(0.1f);
		Assert.True(Constants.Level7SecondObjCheck);
		Assert.False(Constants.cannonSceneCheck);
		// Timeline from the shot: the fade is near 0.2 at about 1.1 s. The humvee and the vehicle
		// camera and gun appear between 2.0 and 2.2 s, while the cannon's camera and gun are still
		// on. The first target is off and the fade is 0.6 to 0.8 at 3.1 s. The controls and first
		// target come on by 4.3 s, and the fade is back to 0 by 5.5 s.
		Play(10);
		Assert.InRange(iTween.cameraFadeAmount, 0.19f, 0.21f);
		Play(9);
		Assert.False(cannon.humvee.activeSelf);

		Play(2);
		Assert.True(cannon.humvee.activeSelf && cannon.cameraToAppear.activeSelf && cannon.gunToAppear.activeSelf);
		Assert.True(cannon.cameraToVanish.activeSelf && cannon.gunToVanish.activeSelf);
		Play(9);
		Assert.InRange(iTween.cameraFadeAmount, 0.6f, 0.8f);
		Assert.False(cannon.firstTarget.activeSelf);

		Play(12);
		Assert.False(cannon.redDestination.activeSelf || cannon.cannonCanvas.activeSelf);
		Assert.True(cannon.firstTarget.activeSelf && cannon.userControls.activeSelf);
		Play(12);
		Assert.Equal(0, iTween.cameraFadeAmount);
	}

	[Fact]
	public void NothingHappensWithoutFireOrOnAnotherTag() {
		GameObject target = Sphere("Target", 0, 0, 50, 2, "1");
		Constants.callCheck = true;
		Play(5);
		target.tag = "car";
		Fire();
		Play(5);

		Assert.True(target);
		Assert.False(Constants.firstObjectiveCheck);
		Assert.True(Constants.callCheck);
		Assert.Equal(0, Constants.JetsCount);
		Assert.DoesNotContain(cannon.helis.Concat(cannon.jets), g => g.activeSelf);
	}

	[Fact]
	public void FireHeldAdvancesTheLevelOnlyOncePerPress() {
		Sphere("Target 1", 0, 0, 50, 2, "1");
		Sphere("Target 2", 0, 0, 80, 2, "2");
		Fire();
		Play(6);

		Assert.True(Constants.secondObjectiveCheck);
		Assert.False(Constants.isLevelComplete);
		Assert.Equal(-1, Constants.JetsCount);
		Assert.Equal(0, Constants.HeliCount);
	}

	[Fact]
	public void TheNewestObjectiveDecidesWhatComesNext() {
		// firstObjectiveCheck is preset so that this shot records the second objective. The reveal
		// follows that newest objective, jets[1], and not the helis[0] a first objective shows.
		Constants.LevelNumber = 3;
		Constants.firstObjectiveCheck = true;
		Sphere("Target", 0, 0, 50, 2, "2");
		Fire();
		Host.Frame(0.1f);

		Assert.True(cannon.jets[1].activeSelf);
		Assert.False(cannon.helis[0].activeSelf);
		Assert.Equal(-1, Constants.HeliCount);
	}

	[Fact]
	public void TheCannonStaysOnLevelEightAndGoesOnOthers() {
		Constants.LevelNumber = 8;
		Sphere("Target", 0, 0, 50, 2, "9");
		Fire();
		Play(22);
		// On level 8 the cannon's camera and gun are still active after 2.2 s, alongside the
		// humvee.
		Assert.True(cannon.humvee.activeSelf && cannon.cameraToVanish.activeSelf && cannon.gunToVanish.activeSelf);

		Constants.LevelNumber = 2;
		// FadeToCamera is private, so it is called by reflection to run the hand-over again, this
		// time with LevelNumber 2.
		typeof(cube1RayCast2).GetMethod("FadeToCamera", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cannon, null);
		Play(21);
		Assert.False(cannon.cameraToVanish.activeSelf || cannon.gunToVanish.activeSelf);
	}

	[Fact]
	public void ALevelOutsideOneToTenRevealsNothing() {
		// The objective is still recorded at level 11, but no aircraft is shown and both counters
		// stay at 0.
		Constants.LevelNumber = 11;
		Sphere("Target", 0, 0, 50, 2, "1");
		Fire();
		Host.Frame(0.1f);

		Assert.True(Constants.firstObjectiveCheck);
		Assert.DoesNotContain(cannon.helis.Concat(cannon.jets), g => g.activeSelf);
		Assert.Equal(0, Constants.JetsCount + Constants.HeliCount);
	}
}
