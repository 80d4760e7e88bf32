using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// Constants and the stand-in's scene are static and shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene at time 0, with Constants as the game starts them.
public abstract class SceneTest {
	protected SceneTest() {
		Host.Reset();
		foreach (FieldInfo f in typeof(Constants).GetFields()) f.SetValue(null, Activator.CreateInstance(f.FieldType));
		Constants.health = 100;
		Constants.LevelNumber = 1;
		Constants.cannonSceneCheck = true;
	}

	protected static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged") {
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	protected static GameObject Sphere(string name, float x, float y, float z, float radius, string tag = "Untagged", bool isTrigger = false) {
		GameObject g = Make(name, x, y, z, tag);
		SphereCollider s = g.AddComponent<SphereCollider>();
		s.radius = radius;
		s.isTrigger = isTrigger;
		return g;
	}

	protected static void Play(int frames, float deltaTime = 0.1f) {
		for (int i = 0; i < frames; i++) Host.Frame(deltaTime);
	}
}
