// Stand-in for the Unity engine (namespace UnityEngine), which is not here: only the types and members
// that the scripts in src/ call, with Unity's names and meanings, plus the host side (Host, and the
// settable Input, Screen and Application fields) that the example and the tests play frames with.
// It draws, sounds and simulates nothing; what a caller reads back is computed from what it was given.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {

public class Object {
	public string name;
	internal bool destroyed;

	// A destroyed object is false and == null, as in Unity.
	public static implicit operator bool(Object o) { return o is object && !o.destroyed; }
	public static bool operator ==(Object a, Object b) { bool x = a, y = b; return x && y ? ReferenceEquals(a, b) : x == y; }
	public static bool operator !=(Object a, Object b) { return !(a == b); }
	public override bool Equals(object o) { return base.Equals(o); }
	public override int GetHashCode() { return base.GetHashCode(); }
	public override string ToString() { return name + " (" + GetType().FullName + ")"; }

	public static void Destroy(Object obj, float t = 0) { Host.destroys.Add((obj, Time.time + t)); }
	internal virtual void Kill() { destroyed = true; }

	// Clones a GameObject with its components; the clone's fields are copied as they are.
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		// Each clone component is a shallow copy, so its fields that point at the original's own
		// objects still point there, unlike Unity, which remaps those references to the clone.
		GameObject o = (GameObject)original, copy = new GameObject(o.name + "(Clone)") { tag = o.tag, layer = o.layer };
		copy.components.Clear();
		foreach (Component c in o.components) {
			Component k = (Component)c.MemberwiseClone();
			k.gameObject = copy;
			k.started = false;
			copy.components.Add(k);
		}
		copy.transform = copy.GetComponent<Transform>();
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		copy.SetActive(o.activeSelf);
		return copy;
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	public int layer;
	internal List<Component> components = new List<Component>();
	bool active = true;

	public GameObject(string name = "New Game Object") {
		this.name = name;
		transform = AddComponent<Transform>();
		Host.scene.Add(this);
	}
	public Transform transform { get; internal set; }
	public bool activeSelf { get { return active; } }
	public bool activeInHierarchy { get { return active; } }
	public void SetActive(bool value) { active = value; }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

	public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }
	Component Add(Component c) { c.gameObject = this; components.Add(c); return c; }

	public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
	public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }
	// By type name; a subclass answers to its base classes' names too.
	public Component GetComponent(string type) {
		return components.FirstOrDefault(c => {
			for (Type t = c.GetType(); t != null; t = t.BaseType) if (t.Name == type) return true;
			return false;
		});
	}
	/// <summary>
	/// A tag that no object uses, defined or not, gives null here, unlike Unity, which throws for a
	/// tag that is not defined in its tag list.
	/// </summary>
	public static GameObject FindGameObjectWithTag(string tag) { return Host.scene.FirstOrDefault(g => g.active && g.tag == tag); }

	internal override void Kill() {
		base.Kill();
		Host.scene.Remove(this);
		foreach (Component c in components) c.destroyed = true;
	}
}

public class Component : Object {
	internal bool started;
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	public Camera camera { get { return GetComponent<Camera>(); } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	public Component GetComponent(string type) { return gameObject.GetComponent(type); }
	internal override void Kill() { base.Kill(); gameObject.components.Remove(this); }
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	/// <summary>
	/// Here the coroutine goes on when its object is deactivated, unlike Unity, which stops it, and
	/// nothing is returned, where Unity returns a Coroutine.
	/// </summary>
	public void StartCoroutine(IEnumerator routine) { Host.Resume(this, routine); }
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class AddComponentMenu : Attribute {
	public AddComponentMenu(string menuName) { }
}

public class Transform : Component {
	public Vector3 position;
	public Vector3 localScale = new Vector3(1, 1, 1);
	public Quaternion rotation = Quaternion.identity;
	// No parents: local equals world.
	public Vector3 localPosition { get { return position; } set { position = value; } }
	public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
	public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
	public void LookAt(Transform target) {
		Vector3 d = (target.position - position).normalized;
		rotation = Quaternion.Euler(-(float)Math.Asin(d.y) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
	}
}

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 up { get { return new Vector3(0, 1, 0); } }
	public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
	public float magnitude { get { return n.Length(); } }
	/// <summary>
	/// A zero vector gives NaN components here, since the division by its length is not guarded,
	/// unlike Unity, which returns a zero vector.
	/// </summary>
	public Vector3 normalized { get { return V(N.Vector3.Normalize(n)); } }
	public static float Dot(Vector3 a, Vector3 b) { return N.Vector3.Dot(a.n, b.n); }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return V(a.n + b.n); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return V(a.n - b.n); }
	public static Vector3 operator -(Vector3 a) { return V(-a.n); }
	public static Vector3 operator *(Vector3 a, float d) { return V(a.n * d); }
	internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }
	internal static Vector3 V(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
	// Unity's order: z first, then x, then y.
	public static Quaternion Euler(float x, float y, float z) {
		return Q(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
	}
	public Vector3 eulerAngles {
		get {
			float ex = (float)Math.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1));
			float ey = Mathf.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
			float ez = Mathf.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
			return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
		}
	}
	static float Degrees(float radians) { return Mathf.Repeat(radians * Mathf.Rad2Deg, 360); }
	public static Quaternion Lerp(Quaternion a, Quaternion b, float t) { return Q(N.Quaternion.Lerp(a.n, b.n, Mathf.Clamp01(t))); }
	public static Quaternion operator *(Quaternion a, Quaternion b) { return Q(a.n * b.n); }
	public static Vector3 operator *(Quaternion q, Vector3 v) { return Vector3.V(N.Vector3.Transform(v.n, q.n)); }
	N.Quaternion n { get { return new N.Quaternion(x, y, z, w); } }
	static Quaternion Q(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
}

public static class Mathf {
	public const float PI = (float)Math.PI, Deg2Rad = PI / 180, Rad2Deg = 180 / PI;
	public static float Abs(float f) { return Math.Abs(f); }
	public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
	public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
	public static float Clamp01(float value) { return Clamp(value, 0, 1); }
	public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
	public static float DeltaAngle(float current, float target) {
		float d = Repeat(target - current, 360);
		return d > 180 ? d - 360 : d;
	}
	public static float LerpAngle(float a, float b, float t) { return a + DeltaAngle(a, b) * Clamp01(t); }
	// A critically damped spring toward target, solved exactly over Time.deltaTime.
	public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime) {
		float omega = 2 / Math.Max(smoothTime, 0.0001f), dt = Time.deltaTime, decay = (float)Math.Exp(-omega * dt);
		float change = -DeltaAngle(current, target), step = (currentVelocity + omega * change) * dt;
		currentVelocity = (currentVelocity - omega * step) * decay;
		return current + change * (decay - 1) + step * decay;
	}
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
}

public struct Ray {
	public Vector3 origin, direction;
	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color green { get { return new Color(0, 1, 0, 1); } }
	public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
}

public struct Color32 {
	public byte r, g, b, a;
	public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public struct LayerMask {
	public int value;
	public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	public static implicit operator int(LayerMask mask) { return mask.value; }
}

public static class Random {
	static System.Random random = new System.Random();
	/// <summary>
	/// Here the maximum is never returned, unlike Unity's float Range, which includes it.
	/// </summary>
	public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
}

public static class Time {
	public static float time { get; internal set; }
	public static float deltaTime { get; internal set; }
	/// <summary>
	/// This equals time here, and no FixedUpdate is ever sent, whereas Unity steps fixedTime at
	/// fixed intervals and calls FixedUpdate.
	/// </summary>
	public static float fixedTime { get { return time; } }
}

public enum ScreenOrientation { LandscapeLeft = 3 }

public static class Screen {
	public static int width = 800, height = 480;
	public static ScreenOrientation orientation;
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public enum KeyCode { C = 99 }

public struct Touch {
	public Vector2 position;
	public TouchPhase phase;
}

// The host sets touches, mousePosition, mouseButtons, axes and keysDown as the device would.
public static class Input {
	public static Touch[] touches = new Touch[0];
	public static Vector3 mousePosition;
	public static bool[] mouseButtons = new bool[3];
	public static Dictionary<string, float> axes = new Dictionary<string, float>();
	public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
	internal static bool[] lastButtons = new bool[3];
	public static int touchCount { get { return touches.Length; } }
	public static Touch GetTouch(int index) { return touches[index]; }
	public static float GetAxis(string axisName) { float v; axes.TryGetValue(axisName, out v); return v; }
	public static bool GetMouseButton(int button) { return mouseButtons[button]; }
	public static bool GetMouseButtonDown(int button) { return mouseButtons[button] && !lastButtons[button]; }
	public static bool GetMouseButtonUp(int button) { return !mouseButtons[button] && lastButtons[button]; }
	public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
}

public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, Android = 11 }

public static class Application {
	public static RuntimePlatform platform = RuntimePlatform.Android;
	public static string loadedLevelName { get; internal set; }
	/// <summary>
	/// This only records the name; the scene and its objects stay, unlike Unity, which replaces
	/// them with the loaded level's.
	/// </summary>
	public static void LoadLevel(string name) { loadedLevelName = name; }
}

public static class PlayerPrefs {
	/// <summary>
	/// These are kept in memory only and cleared by Host.Reset, whereas Unity writes them to
	/// storage that outlives the process.
	/// </summary>
	internal static Dictionary<string, int> ints = new Dictionary<string, int>();
	public static int GetInt(string key, int defaultValue = 0) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
	public static void SetInt(string key, int value) { ints[key] = value; }
}

public static class Resources {
	// A file of that path, with any extension, under the Resources folder beside the build.
	public static T Load<T>(string path) where T : Object, new() {
		string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
		bool found = Directory.Exists(dir) && Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Length > 0;
		return found ? new T { name = Path.GetFileName(path) } : null;
	}
}

public static class Debug {
	public static void Log(object message) { Console.WriteLine(message); }
	/// <summary>
	/// This draws nothing, unlike Unity, which shows the ray in the editor's scene view.
	/// </summary>
	public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
}

public static class Handheld {
	public static int vibrations { get; internal set; }
	public static void Vibrate() { vibrations++; }
}

public class AudioClip : Object { }

public class AudioSource : Behaviour {
	public AudioClip clip;
	public bool isPlaying { get; private set; }
	/// <summary>
	/// The source stays playing until Stop, as a clip has no length here, whereas Unity stops a
	/// non-looping source at the clip's end.
	/// </summary>
	public void Play() { isPlaying = clip; }
	public void Stop() { isPlaying = false; }
}

public class Camera : Behaviour {
	public float fieldOfView = 60;
	public Ray ScreenPointToRay(Vector3 position) {
		float t = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = (float)Screen.width / Screen.height;
		Vector3 d = new Vector3((2 * position.x / Screen.width - 1) * t * aspect, (2 * position.y / Screen.height - 1) * t, 1);
		return new Ray(transform.position, (transform.rotation * d).normalized);
	}
}

public class Renderer : Component {
	public bool enabled = true;
}

public class SpriteRenderer : Renderer { }

public class Texture2D : Object {
	public int width, height;
	public Texture2D(int width, int height) { this.width = width; this.height = height; }
}

public class GUISkin : Object { }

public static class GUI {
	public static Color color;
	public static int depth;
	// Host side: what the last OnGUI drew, with the angle it was turned by about its pivot.
	public static List<(Texture2D texture, Rect position, float angle)> drawn = new List<(Texture2D, Rect, float)>();
	public static void DrawTexture(Rect position, Texture2D image) { drawn.Add((image, position, GUIUtility.angle)); }
}

public static class GUIUtility {
	internal static float angle;
	/// <summary>
	/// pivotPoint is ignored and only the summed angle is kept for DrawTexture to record, whereas
	/// Unity turns GUI.matrix about the pivot.
	/// </summary>
	public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUIUtility.angle += angle; }
}

public class Rigidbody : Component {
	public float mass = 1;
	public Vector3 centerOfMass;
}

public class Collider : Component {
	public bool isTrigger;
}

public class SphereCollider : Collider {
	public float radius = 0.5f;
	internal float worldRadius {
		get { Vector3 s = transform.localScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
	}
}

// Holds what the wheel physics would; the host sets rpm.
public class WheelCollider : Collider {
	public float steerAngle, motorTorque, brakeTorque, rpm;
}

public struct RaycastHit {
	public Collider collider;
	public float distance;
	public Vector3 point;
	public Transform transform { get { return collider.transform; } }
}

public static class Physics {
	// The nearest sphere that the ray enters within maxDistance; a sphere holding the origin is ignored.
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = -5) {
		Vector3 d = direction.normalized;
		Collider nearest = null;
		float distance = maxDistance;
		// Only SphereColliders can be hit here, whereas Unity's raycast tests every collider type.
		foreach (SphereCollider s in Host.Spheres()) {
			Vector3 l = s.transform.position - origin;
			float r = s.worldRadius, along = Vector3.Dot(l, d), miss = Vector3.Dot(l, l) - along * along;
			if ((layerMask & 1 << s.gameObject.layer) == 0 || Vector3.Dot(l, l) <= r * r || along < 0 || miss > r * r) continue;
			float t = along - (float)Math.Sqrt(r * r - miss);
			if (t <= distance) { nearest = s; distance = t; }
		}
		hitInfo = new RaycastHit { collider = nearest, distance = distance, point = origin + d * distance };
		return nearest != null;
	}
}

// Host side: the example and the tests build a scene and play it frame by frame, in Unity's order.
public static class Host {
	internal static List<GameObject> scene = new List<GameObject>();
	internal static List<(Object obj, float at)> destroys = new List<(Object, float)>();
	static List<(MonoBehaviour owner, IEnumerator routine, float at, int frame)> waiting = new List<(MonoBehaviour, IEnumerator, float, int)>();
	static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
	static int frame;

	public static void Reset() {
		scene.Clear();
		destroys.Clear();
		waiting.Clear();
		overlaps.Clear();
		GUI.drawn.Clear();
		frame = 0;
		Time.time = Time.deltaTime = 0;
		Input.touches = new Touch[0];
		Input.mousePosition = new Vector3();
		Input.mouseButtons = new bool[3];
		Input.lastButtons = new bool[3];
		Input.axes.Clear();
		Input.keysDown.Clear();
		Screen.width = 800;
		Screen.height = 480;
		Application.platform = RuntimePlatform.Android;
		Application.loadedLevelName = null;
		PlayerPrefs.ints.Clear();
		Handheld.vibrations = 0;
		iTween.Fade(0, 0, 0);
	}

	public static void Frame(float deltaTime) {
		frame++;
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		Send(scene, null);
		Triggers();
		Send(scene, "Update");
		foreach (var c in waiting.ToArray()) {
			if (c.frame < frame && Time.time >= c.at) {
				waiting.Remove(c);
				if (c.owner) Resume(c.owner, c.routine);
			}
		}
		Send(scene, "LateUpdate");
		GUI.drawn.Clear();
		Send(scene, "OnGUI");
		foreach (var d in destroys.ToArray()) {
			if (Time.time >= d.at) { destroys.Remove(d); d.obj.Kill(); }
		}
		// One-frame edges end; a touch that ended is gone and the others stand still until moved.
		Input.lastButtons = (bool[])Input.mouseButtons.Clone();
		Input.keysDown.Clear();
		Input.touches = Input.touches.Where(t => t.phase < TouchPhase.Ended)
			.Select(t => new Touch { position = t.position, phase = TouchPhase.Stationary }).ToArray();
	}

	// Runs the routine to its next yield; WaitForSeconds holds it that long, anything else one frame.
	internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
		if (routine.MoveNext()) {
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			waiting.Add((owner, routine, Time.time + (wait == null ? 0 : wait.seconds), frame));
		}
	}

	internal static SphereCollider[] Spheres() {
		return scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<SphereCollider>()).ToArray();
	}

	static void Triggers() {
		SphereCollider[] s = Spheres();
		var now = new HashSet<(Collider, Collider)>();
		for (int i = 0; i < s.Length; i++) {
			for (int j = i + 1; j < s.Length; j++) {
				float apart = (s[i].transform.position - s[j].transform.position).magnitude;
				// A pair overlaps here with no Rigidbody on either object, unlike Unity, which
				// sends trigger messages only when one of them has a Rigidbody, and OnTriggerStay
				// is never sent.
				if ((s[i].isTrigger || s[j].isTrigger) && apart < s[i].worldRadius + s[j].worldRadius) now.Add((s[i], s[j]));
			}
		}
		foreach (var p in now.Except(overlaps)) {
			Send(new[] { p.Item1.gameObject }, "OnTriggerEnter", p.Item2);
			Send(new[] { p.Item2.gameObject }, "OnTriggerEnter", p.Item1);
		}
		foreach (var p in overlaps.Except(now)) {
			Send(new[] { p.Item1.gameObject }, "OnTriggerExit", p.Item2);
			Send(new[] { p.Item2.gameObject }, "OnTriggerExit", p.Item1);
		}
		overlaps = now;
	}

	// Sends a message, by reflection, to the active and enabled behaviours, each started first.
	static void Send(IEnumerable<GameObject> objects, string message, params object[] args) {
		foreach (GameObject g in objects.ToArray()) {
			foreach (Component c in g.components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (!g.activeSelf || !b || !b.enabled) continue;
				// Start is the only message sent besides the one asked for; Awake, OnEnable and
				// OnDestroy are never sent here, unlike Unity.
				if (!b.started) { b.started = true; Call(b, "Start"); }
				if (message == "OnGUI") GUIUtility.angle = 0;
				if (message != null) Call(b, message, args);
			}
		}
	}

	static void Call(MonoBehaviour b, string message, params object[] args) {
		MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
	}
}
}
