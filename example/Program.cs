// The host's part: builds one scene in code with an object for each script in src/, sets their
// inspector fields, sets Constants as the level menu and the fire button would, plays a few seconds of
// frames with some input and prints what the scripts log.
using System;
using System.Linq;
using UnityEngine;

static class Program {
	static GameObject Make(string name, Vector3 position, string tag = "Untagged") {
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.position = position;
		return g;
	}

	static SphereCollider Sphere(GameObject g, float radius, bool isTrigger = false) {
		SphereCollider s = g.AddComponent<SphereCollider>();
		s.radius = radius;
		s.isTrigger = isTrigger;
		return s;
	}

	static void Play(float seconds) {
		for (float t = 0; t < seconds; t += 0.1f) Host.Frame(0.1f);
	}

	static void Main() {
		Host.Reset();
		Screen.width = 1280;
		Screen.height = 720;
		Constants.LevelNumber = 1;

		// Cannon level: two numbered targets in line ahead of the cannon.
		cube1RayCast2 cannon = Make("Cannon", new Vector3()).AddComponent<cube1RayCast2>();
		Sphere(Make("Target 1", new Vector3(0, 0, 50), "1"), 2);
		Sphere(Make("Target 2", new Vector3(0, 0, 80), "2"), 2);
		cannon.explosion = Make("Explosion", new Vector3(0, -100, 0));
		cannon.jets = Enumerable.Range(0, 10).Select(i => Make("Jet " + i, new Vector3())).ToArray();
		cannon.helis = Enumerable.Range(0, 10).Select(i => Make("Heli " + i, new Vector3())).ToArray();
		foreach (GameObject g in cannon.jets.Concat(cannon.helis)) g.SetActive(false);
		cannon.cannonCanvas = Make("Cannon Canvas", new Vector3());

		// The car with its steering wheel, its camera, and the safe zone and End triggers around it.
		GameObject car = Make("Car", new Vector3(100, 0, 0), "car");
		VehicleControl control = car.AddComponent<VehicleControl>();
		Sphere(car, 1);
		GameObject audioManager = Make("Audio Manager", new Vector3(100, 50, 0));
		AudioManager am = audioManager.AddComponent<AudioManager>();
		am.tankFire = new AudioClip { name = "Tank Fire" };
		car.AddComponent<AddExplosionScript>().am = am;
		Sphere(Make("Safe Zone", new Vector3(100, 0, 0), "safeZone"), 5, true);
		Sphere(Make("End", new Vector3(100, 0, 40), "End"), 3, true);

		GameObject vehicleCamera = Make("Vehicle Camera", new Vector3(100, 5, -10));
		vehicleCamera.AddComponent<Camera>();
		vehicleCamera.AddComponent<MotionBlur>();
		VehicleCamera view = vehicleCamera.AddComponent<VehicleCamera>();
		view.target = car.transform;
		view.cameraSwitchView = Enumerable.Range(0, 3).Select(i => Make("View " + i, new Vector3(100, 2, -3 - i)).transform).ToArray();

		RotationCar wheel = Make("Steering Wheel", new Vector3()).AddComponent<RotationCar>();
		wheel.hcamera = vehicleCamera.GetComponent<Camera>();
		wheel.Car = car;
		wheel.touchRectTexture = wheel.texture_steering = new Texture2D(100, 100);

		// The truck, its ten wheels, and the camera that follows it.
		GameObject truck = Make("Truck", new Vector3(-100, 0, 0), "Truck");
		truck.AddComponent<Rigidbody>().mass = 10000;
		SimpleDriveScript drive = truck.AddComponent<SimpleDriveScript>();
		drive.wheels = Enumerable.Range(0, 10).Select(i => Make("Wheel Collider " + i, new Vector3(-100, 0, i)).transform).ToArray();
		foreach (Transform w in drive.wheels) w.gameObject.AddComponent<WheelCollider>().rpm = 60;
		drive.visibleWheels = Enumerable.Range(0, 10).Select(i => Make("Wheel " + i, new Vector3(-100, 0, i)).transform).ToArray();
		drive.tailLights = Make("Tail Lights", new Vector3(-100, 0, -1));
		drive.engineStart = 1;
		drive.accelerator = 1;
		PlayerPrefs.SetInt("Truck", 1);
		Make("Follow Camera", new Vector3(-100, 10, -20)).AddComponent<SmoothFollowCSharp>();

		// Blinking, screen fitting and the coroutine tilt.
		GameObject blinker = Make("Blinker", new Vector3());
		blinker.AddComponent<Renderer>();
		blinker.AddComponent<Invoke>();
		GameObject sprite = Make("Sprite", new Vector3(100, 0, 0));
		sprite.AddComponent<SpriteRenderer>();
		sprite.AddComponent<MultiresolutionObject>();
		Make("Tilter", new Vector3()).AddComponent<YieldTestScript>();

		Host.Frame(0.1f);
		Console.WriteLine("sprite scale x " + sprite.transform.localScale.x + ", position x " + sprite.transform.position.x);

		// Fire at target 1, release, then fire at target 2 once target 1 is gone.
		Constants.fireCheck = Constants.callCheck = true;
		Host.Frame(0.1f);
		Constants.fireCheck = false;
		Play(0.5f);
		Console.WriteLine("heli 0 shown: " + cannon.helis[0].activeSelf + ", JetsCount " + Constants.JetsCount);
		Constants.fireCheck = Constants.callCheck = true;
		Host.Frame(0.1f);
		Constants.fireCheck = false;
		Console.WriteLine("level complete: " + Constants.isLevelComplete + ", cannon canvas on: " + cannon.cannonCanvas.activeSelf);

		// A touch drag round the wheel's centre, then release.
		float size = Utils.getX(205), cx = Utils.getX(20) + size / 2, cy = Screen.height - Utils.getY(350) - size / 2;
		for (int a = 10; a <= 90; a += 20) {
			Vector2 at = new Vector2(cx + 60 * (float)Math.Cos(a * Mathf.Deg2Rad), cy + 60 * (float)Math.Sin(a * Mathf.Deg2Rad));
			Input.touches = new[] { new Touch { position = at, phase = a == 10 ? TouchPhase.Began : TouchPhase.Moved } };
			Host.Frame(0.1f);
		}
		Console.WriteLine("wheel drawn at " + GUI.drawn.Last().angle + ", car steer " + control.steer);
		Input.touches = new[] { new Touch { position = new Vector2(cx, cy), phase = TouchPhase.Ended } };
		Play(1);
		Console.WriteLine("wheel released, car steer " + control.steer);

		// The car speeds up and drives out of the safe zone, then into End.
		control.speed = 150;
		car.transform.position = new Vector3(100, 0, 20);
		Play(1.5f);
		Console.WriteLine("field of view " + vehicleCamera.GetComponent<Camera>().fieldOfView + ", tank fire playing: " + audioManager.GetComponent<AudioSource>().isPlaying);
		car.transform.position = new Vector3(100, 0, 40);
		Host.Frame(0.1f);
		Console.WriteLine("health " + Constants.health + ", vibrations " + Handheld.vibrations);

		// The truck drives, brakes, plays its sounds, and the game ends.
		Console.WriteLine("truck drive torque " + drive.wheels[4].GetComponent<WheelCollider>().motorTorque);
		drive.applyBreak();
		Host.Frame(0.1f);
		Console.WriteLine("truck braking: front " + drive.wheels[0].GetComponent<WheelCollider>().brakeTorque + ", rear " + drive.wheels[2].GetComponent<WheelCollider>().brakeTorque + ", tail lights " + drive.tailLights.activeSelf);
		drive.releaseBreak();
		drive.playLifterSound();
		Console.WriteLine("truck sound " + drive.audio.clip.name + " playing: " + drive.audio.isPlaying);
		drive.loadNextLevel();
		Play(1);
		Console.WriteLine("level loaded: " + Application.loadedLevelName);
	}
}
