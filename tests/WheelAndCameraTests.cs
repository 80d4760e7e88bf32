/*
 * Drives RotationCar's on-screen steering wheel with touches, the editor axis or the mouse, and
 * reads the angle it draws and the steer it writes to VehicleControl. It also runs VehicleCamera
 * over three switch views, checking field of view, motion blur, reversing, the C key and
 * line-of-sight pull-in. Each test sets input fields, then steps frames.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// RotationCar's steering wheel and VehicleCamera, on an 800x480 screen.
public class WheelAndCameraTests : SceneTest {
	GameObject car;
	VehicleControl control;

	public WheelAndCameraTests() {
		car = Make("Car");
		control = car.AddComponent<VehicleControl>();
	}

	void Wheel() {
		GameObject view = Make("Camera");
		RotationCar wheel = Make("Wheel").AddComponent<RotationCar>();
		wheel.hcamera = view.AddComponent<Camera>();
		wheel.Car = car;
		// The same 100×100 texture serves as both the touch area and the drawn wheel.
		wheel.touchRectTexture = wheel.texture_steering = new Texture2D(100, 100);
	}

	// A point 60 from the wheel's centre, half a degree past that angle counter-clockwise from +x,
	// in screen space, so that the script's whole degrees are exact.
	static Vector2 Round(float degrees) {
		degrees += 0.5f;
		return new Vector2(122.5f + 60 * (float)Math.Cos(degrees * Mathf.Deg2Rad), 27.5f + 60 * (float)Math.Sin(degrees * Mathf.Deg2Rad));
	}

	static Touch Finger(Vector2 position, TouchPhase phase) {
		return new Touch { position = position, phase = phase };
	}

	float Drawn() {
		// RotationCar is expected to draw exactly one rotated item per frame. Its angle is the
		// wheel's turn.
		return GUI.drawn.Single().angle;
	}

	[Fact]
	public void DragRoundTheWheelSteersAndReleaseEasesItBack() {
		Wheel();
		foreach (int degrees in new[] { 10, 30, 50, 70, 90 }) {
			// Only the first sample begins the touch. The rest move it counter-clockwise round the
			// wheel in 20° steps.
			Input.touches = new[] { Finger(Round(degrees), degrees == 10 ? TouchPhase.Began : TouchPhase.Moved) };
			Host.Frame(0.1f);
		}
		float turned = Drawn();
		// A counter-clockwise drag gives a negative angle, and the steer is that angle divided by
		// steerDivider.
		Assert.True(turned < -30);
		Assert.Equal(turned / control.steerDivider, control.steer, 4);

		Input.touches = new[] { Finger(Round(90), TouchPhase.Ended) };
		Host.Frame(0.1f);
		// One frame after release the wheel eases back by 14°, and within ten more frames both the
		// angle and the steer reach 0.
		Assert.Equal(turned + 14, Drawn(), 3);
		Play(10);
		Assert.Equal(0, control.steer);
		Assert.Equal(0, Drawn());
	}

	[Fact]
	public void ATouchOutsideTheWheelAreaTurnsNothing() {
		Wheel();
		for (int degrees = 0; degrees < 180; degrees += 20) {
			// Points on a circle of radius 60 around (650, 300), away from the wheel, so none of
			// them grabs it.
			Vector2 p = new Vector2(650 + 60 * (float)Math.Cos(degrees * Mathf.Deg2Rad), 300 + 60 * (float)Math.Sin(degrees * Mathf.Deg2Rad));
			Input.touches = new[] { Finger(p, degrees == 0 ? TouchPhase.Began : TouchPhase.Moved) };
			Host.Frame(0.1f);
		}
		Assert.Equal(0, control.steer);
		Assert.Equal(0, Drawn());
	}

	[Fact]
	public void OnlyTheTouchThatBeganOnTheWheelReleasesIt() {
		Wheel();
		Vector2 elsewhere = new Vector2(700, 400);
		Input.touches = new[] { Finger(elsewhere, TouchPhase.Began), Finger(Round(10), TouchPhase.Began) };
		Host.Frame(0.1f);
		Input.touches = new[] { Finger(elsewhere, TouchPhase.Moved), Finger(Round(40), TouchPhase.Moved) };
		Host.Frame(0.1f);
		Input.touches = new[] { Finger(elsewhere, TouchPhase.Stationary), Finger(Round(70), TouchPhase.Moved) };
		Host.Frame(0.1f);
		float held = control.steer;
		// The other finger ending must not release the wheel while the wheel's own touch is still
		// held, so the steer stays put.
		Input.touches = new[] { Finger(elsewhere, TouchPhase.Ended), Finger(Round(70), TouchPhase.Stationary) };
		Play(3);

		Assert.True(held < 0);
		Assert.Equal(held, control.steer);
		// With no touches left, the wheel is released and eases back to 0.
		Input.touches = new Touch[0];
		Play(10);
		Assert.Equal(0, control.steer);
	}

	[Fact]
	public void TheEditorSteersByTheHorizontalAxisHeldTo270WhenDrawn() {
		Application.platform = RuntimePlatform.WindowsEditor;
		Wheel();
		Input.axes["Horizontal"] = 1;
		Host.Frame(0.1f);
		// One frame at full axis turns the wheel 20°, so the steer is 20 / steerDivider.
		Assert.Equal(20 / control.steerDivider, control.steer);
		Play(15);
		// After 16 frames the drawn angle is held at 270, and holding the axis the other way
		// reaches -270.
		Assert.Equal(270, Drawn());
		Input.axes["Horizontal"] = -1;
		Play(30);
		Assert.Equal(-270, Drawn());
	}

	[Fact]
	public void TheEditorMouseDragsLikeATouch() {
		Application.platform = RuntimePlatform.OSXEditor;
		Wheel();
		Input.mouseButtons[0] = true;
		foreach (int degrees in new[] { 10, 40, 70 }) {
			Input.mousePosition = Round(degrees);
			Host.Frame(0.1f);
		}
		// Dragging from 10° to 70° turns the wheel 60°, drawn as -60. Releasing the button eases
		// it back by the same 14° as a touch does.
		Assert.Equal(-60, Drawn());
		Input.mouseButtons[0] = false;
		Host.Frame(0.1f);
		Assert.Equal(-46, Drawn());
	}

	GameObject Camera() {
		GameObject view = Make("Vehicle Camera", 0, 5, -10);
		view.AddComponent<Camera>();
		view.AddComponent<MotionBlur>();
		VehicleCamera follow = view.AddComponent<VehicleCamera>();
		follow.target = car.transform;
		// The views sit at (i, 2, -3), so view 2 is the only one with x 2.
		follow.cameraSwitchView = Enumerable.Range(0, 3).Select(i => Make("View " + i, i, 2, -3).transform).ToArray();
		return view;
	}

	[Fact]
	public void FieldOfViewWidensWithSpeed() {
		GameObject view = Camera();
		control.speed = 150;
		Host.Frame(0.1f);
		// At speed 150 the field of view is expected to be 75.
		Assert.Equal(75, view.GetComponent<Camera>().fieldOfView);
	}

	[Fact]
	public void BlurEasesTowardOneOnlyAtShiftPower() {
		MotionBlur blur = Camera().GetComponent<MotionBlur>();
		control.carSetting.shiftPower = 100;
		control.curTorque = 100;
		Play(3);
		// Blur approaches 1 only while curTorque equals shiftPower. One unit below, three frames
		// bring it down to 0.7 to 0.8.
		Assert.InRange(blur.blurAmount, 0.95f, 1);
		control.curTorque = 99;
		Play(3);
		Assert.InRange(blur.blurAmount, 0.7f, 0.8f);
	}

	[Fact]
	public void ReversingPutsTheCameraAtTheThirdViewAndCPicksAView() {
		GameObject view = Camera();
		Constants.reversrCheck = true;
		Host.Frame(0.1f);
		// While reversing, the camera is at view 2, (2, 2, -3).
		Assert.Equal(2, view.transform.position.x);
		Assert.Equal(-3, view.transform.position.z);

		Constants.reversrCheck = false;
		Input.keysDown.Add(KeyCode.C);
		Host.Frame(0.1f);
		Assert.Equal(2, view.transform.position.y);
		Assert.Equal(-3, view.transform.position.z);
	}

	[Fact]
	public void AnObstacleOnTheLineOfSightMaskPullsTheCameraIn() {
		GameObject view = Camera();
		Vector3 eye = new Vector3(0, 1, 0);
		// The obstacle is 3 along the line pitched 20° behind the car's eye at (0, 1, 0), with
		// radius 0.5, on layer 8.
		Vector3 behind = Quaternion.Euler(20, 0, 0) * new Vector3(0, 0, -1);
		Sphere("Obstacle", 0, 1 + behind.y * 3, behind.z * 3, 0.5f).layer = 8;
		Host.Frame(0.1f);
		// With the default mask the obstacle is ignored and the camera keeps its distance of 5.
		Assert.Equal(5, (view.transform.position - eye).magnitude, 3);

		view.GetComponent<VehicleCamera>().lineOfSightMask = 1 << 8;
		Host.Frame(0.1f);
		// Once layer 8 is in the mask, the camera stops at the obstacle's near surface: 3 - 0.5 =
		// 2.5 from the eye.
		Assert.Equal(2.5f, (view.transform.position - eye).magnitude, 3);
	}
}
