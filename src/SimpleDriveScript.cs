/*
 * Drives a wheeled vehicle once per frame. Motor power is the product of accelerator, enginePower
 * and engineStart. The first two wheel colliders steer. Depending on brake, which applyBreak and
 * releaseBreak set, the code either applies brake torque or drives the motor wheels. Braking also
 * swaps the center of mass. Visible wheels spin from each collider's rpm, and sounds play through
 * the one AudioSource added in Start.
 */
using UnityEngine;
public class SimpleDriveScript : MonoBehaviour {
	
	/// <summary>
	/// GetCollider reaches indices 0 to 9, so there must be at least ten entries, each carrying a
	/// WheelCollider. visibleWheels needs at least as many entries as this array.
	/// </summary>
	public Transform[] wheels;// Drag wheel colliders; indices 0 and 1 steer
	public Transform[] visibleWheels;//  Drag visible wheels that you want to see rotating with wheel colliders index alignment
	public AudioClip lifter;
	public AudioClip reverse;
	public AudioClip garbageSound;
	
	public GameObject tailLights;
	public GameObject reverseLights;
	public float enginePower=30;
	public float brakeValue=0.05f;
	public float maxSteer=25;
	public float divider=10;
	public float engineStart=0;
	public float power;
	public float brake;
	public float steer;
	public float busSpeed;
	public bool raceOn=false;
	
	public float accelerator=0;
	
	RaycastHit hit;

	public Vector3 centerOfMass_;
	public Vector3 centerOfMass_brake;

	private Vector3 CenterOfMass;




	// Use this for initialization
	void Start() {
		CenterOfMass = centerOfMass_;
		gameObject.AddComponent<AudioSource>();
	}


	// Update is called once per frame
	void Update () {
		
		// This applies the center of mass that the previous frame's brake branch chose, so a
		// switch takes effect one frame later.
		rigidbody.centerOfMass = CenterOfMass;
		
		Vector3 direction = transform.TransformDirection (Vector3.up);


		// Casts 20 units along the object's local down axis. A hit named "Object002" zeroes
		// steering before it is applied below.
		if (Physics.Raycast (transform.position, -direction, out hit, 20)) {

			if(hit.collider.gameObject.name == "Object002")
			{
				steer=0;
			}
		}
		// With the defaults, the engine gives zero power until engineStart is nonzero; with
		// accelerator 1 and engineStart 1, power is 30.
		power = accelerator * enginePower * engineStart;
	
		GetCollider(0).steerAngle=steer;
		GetCollider(1).steerAngle=steer;
			
		if(brake>0)
		{   
			CenterOfMass = centerOfMass_brake;
			
			// The front colliders get half the torque. For example, mass 1000 and brakeValue 0.05
			// give brake 50, so 25 goes to each front wheel and 50 to each of the others.
			GetCollider(0).brakeTorque =  brake/2;
			GetCollider(1).brakeTorque = brake/2;
			GetCollider(2).brakeTorque =  brake;
			GetCollider(3).brakeTorque =  brake;
			GetCollider(6).brakeTorque =  brake;
			GetCollider(7).brakeTorque =  brake;

			GetCollider(4).motorTorque = 0;
			GetCollider(5).motorTorque = 0;
			GetCollider(8).motorTorque = 0;
			GetCollider(9).motorTorque = 0;

			
		}
		else
		{	
			CenterOfMass = centerOfMass_;
			
			GetCollider(0).brakeTorque=0;
			GetCollider(1).brakeTorque=0;
			GetCollider(2).brakeTorque=0;
			GetCollider(3).brakeTorque=0;
			GetCollider(6).brakeTorque=0;
			GetCollider(7).brakeTorque=0;

			GetCollider(4).motorTorque = power;
			GetCollider(5).motorTorque = power;

			int truck = PlayerPrefs.GetInt("Truck");

			// Colliders 8 and 9 are driven only for Truck values 1 and 3. Otherwise they keep
			// their last torque.
			if(truck == 1 || truck == 3)
			{
				GetCollider(8).motorTorque = power;
				GetCollider(9).motorTorque = power;

			}

		}


		// This holds the rpm of collider 1, not a linear speed.
		busSpeed = GetCollider(1).rpm;
		
		for (int i = 0; i < wheels.Length; i++) 
		{
			// Multiplying rpm by 6 (360/60) gives degrees per second, and Time.deltaTime turns
			// that into degrees for this frame.
			getVisibleWheel(i).transform.Rotate( GetCollider(i).rpm * 6 * Time.deltaTime, 0, 0);
		}
	}
	
	public void applyBreak()
	{
		// Brake torque scales with the body's mass.
		brake=rigidbody.mass*brakeValue;
		tailLights.SetActive(true);
	}
	
	public void releaseBreak()
	{
		brake=0;
		tailLights.SetActive(false);
	}
	
	GameObject getWheel(int n) {
		return wheels[n].gameObject;  
	}
	
	GameObject getVisibleWheel(int n) {
		return visibleWheels[n].gameObject;
	}
	
	WheelCollider GetCollider(int n)
	{
		
		return wheels[n].GetComponent ("WheelCollider") as WheelCollider;
		
	}

	public void playLifterSound(){
		// All sound methods share one AudioSource, so starting one sound replaces the clip of
		// another.
		AudioSource audio = gameObject.GetComponent<AudioSource>();
		audio.clip = Resources.Load<AudioClip>("Sounds/Hydraulic Lift Up");
		audio.Play();

	}

	public void stopLifterSound(){
		AudioSource audio = gameObject.GetComponent<AudioSource>();
		audio.Stop();
	}

	public void playReverseSound()
	{
		AudioSource audio = gameObject.GetComponent<AudioSource>();
		audio.enabled = true;
		audio.clip = Resources.Load<AudioClip>("Sounds/Truck Reversing Sound Effect");
		audio.Play();
	}

	public void stopReverseSound(){
		AudioSource audio = gameObject.GetComponent<AudioSource>();
		audio.Stop();
	}

	public void playGarbageSound(){
		AudioSource audio = gameObject.GetComponent<AudioSource>();
		audio.clip = Resources.Load<AudioClip>("Sounds/garbageSound");
		audio.Play();
	}

	public void loadNextLevel(){
		Application.LoadLevel("Game Over");
	}
}
