/*
 * Runs three small scripts for a few frames: Invoke toggling a renderer, MultiresolutionObject
 * rescaling by screen aspect, and YieldTestScript tilting then restoring a transform.
 */
using UnityEngine;
using Xunit;

// Invoke's blinking, MultiresolutionObject's screen fitting and YieldTestScript.
public class SmallScriptTests : SceneTest {
	[Fact]
	public void TheRendererBlinksWithFixedTime() {
		GameObject blinker = Make("Blinker");
		Renderer renderer = blinker.AddComponent<Renderer>();
		blinker.AddComponent<Invoke>();
		Host.Frame(0.1f);
		// The renderer is off after the first frame and back on by 0.3 s.
		Assert.False(renderer.enabled);
		Play(2);
		Assert.True(renderer.enabled);
	}

	[Fact]
	public void SpritesFitTheScreenWidth() {
		Screen.width = 1280;
		Screen.height = 720;
		GameObject sprite = Make("Sprite", 100, 50, 0);
		sprite.transform.localScale = new Vector3(1, 2, 1);
		sprite.AddComponent<SpriteRenderer>();
		sprite.AddComponent<MultiresolutionObject>();
		GameObject other = Make("Other", 100, 50, 0);
		Host.Frame(0.1f);
		MultiresolutionObject.MultiScaleX(other);

		// Aspect factor: 0.6 * 1280 / 720 ≈ 1.067. Only x scale and x position are multiplied, and
		// MultiScaleX on a plain object moves its x but leaves its scale at 1.
		float factor = 0.6f * 1280 / 720;
		Assert.Equal(factor, sprite.transform.localScale.x, 4);
		Assert.Equal(2, sprite.transform.localScale.y);
		Assert.Equal(100 * factor, sprite.transform.localPosition.x, 3);
		Assert.Equal(50, sprite.transform.localPosition.y);
		Assert.Equal(100 * factor, other.transform.localPosition.x, 3);
		Assert.Equal(1, other.transform.localScale.x);
	}

	[Fact]
	public void TheTiltIsUndoneTwoSecondsLater() {
		Transform tilter = Make("Tilter").AddComponent<YieldTestScript>().transform;
		Host.Frame(0.1f);
		Assert.Equal(10, tilter.eulerAngles.x, 3);
		// The 10° tilt holds through 2.0 s and is gone by 2.2 s. DeltaAngle is used because an
		// undone tilt can read back as 360.
		Play(19);
		Assert.Equal(10, tilter.eulerAngles.x, 3);
		Play(2);
		Assert.Equal(0, Mathf.DeltaAngle(0, tilter.eulerAngles.x), 3);
	}
}
