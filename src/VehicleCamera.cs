/*
 * Positions the camera behind a target vehicle or at fixed viewpoints, and ties field of view and
 * motion blur to the vehicle's state. Each Update reads the target's VehicleControl. It then
 * either smooths a chase view whose distance is shortened by AdjustLineOfSight, or moves to a
 * cameraSwitchView transform chosen with the C key.
 */
using UnityEngine;

public class VehicleCamera : MonoBehaviour {	
	public Transform target;
	public Transform target2;
	public float smooth = 0.3F;
	public float distance = 5.0F;
	public float height = 1.0F;
	public float Angle = 20;
	public LayerMask lineOfSightMask = 0;
	public Transform[] cameraSwitchView;	
	private float yVelocity = 0.0F;
	int Switch = 0;
	public GUISkin GUISkin;
	
	void Start () {

	}
	
	void Update () {
		
		VehicleControl vehicleControl = target.GetComponent<VehicleControl>();
		// Field of view grows with speed: a speed of 150 gives 150 / 10 + 60 = 75, and the result
		// is held between 60 and 90.
		camera.fieldOfView = Mathf.Clamp(vehicleControl.speed / 10 + 60, 60 , 90);
		
		// Blur moves toward 1 quickly while current torque equals the shift power, and fades
		// toward 0 five times more slowly otherwise.
		if (vehicleControl.curTorque == vehicleControl.carSetting.shiftPower) { 
			GetComponent<MotionBlur>().blurAmount = Mathf.Lerp(GetComponent<MotionBlur>().blurAmount, 1.0f, Time.deltaTime * 5); 
		} else {
			
			GetComponent<MotionBlur>().blurAmount = Mathf.Lerp(GetComponent<MotionBlur>().blurAmount, 0.0f, Time.deltaTime);
		}

		//code for switching different camera angle
		if(Input.GetKeyDown(KeyCode.C))
		{		
			Switch++;		
			// Switch runs from 0 to cameraSwitchView.Length, so every array entry gets a turn
			// before the view returns to the chase camera.
			if(Switch > cameraSwitchView.Length){			
				Switch = 0;
			}			
		}
		// Reversing forces the fixed view at cameraSwitchView[2], so the array needs at least
		// three entries. The view picked with C is kept for driving forward.
		int view;
		if(!Constants.reversrCheck){
			view = Switch;
		}
		else{
			view = 3;
		}
		if(view == 0)
		{			
			// Only yaw follows the target, with smoothing; pitch is fixed at Angle and roll at 0.
			float angleY = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth); 
			transform.eulerAngles = new Vector3(Angle, angleY, 0);					 
			Vector3 dir = transform.rotation * -Vector3.forward;		
			float distAdjusted = AdjustLineOfSight(target.position + new Vector3(0, height, 0), dir);  		
			transform.position = target.position + new Vector3(0, height, 0) + dir * distAdjusted;			
		}
		else{
			// View n uses entry n - 1; the position jumps at once while the rotation eases toward
			// it.
			transform.position = cameraSwitchView[view - 1].position;			    
			transform.rotation = Quaternion.Lerp(transform.rotation, cameraSwitchView[view - 1].rotation , Time.deltaTime * 5);			
		}			 
	}
		
 	float AdjustLineOfSight(Vector3 target, Vector3 direction) {
    	RaycastHit hit;    	
    	// The ray starts height above the target and points back toward the camera; a hit closer
    	// than distance pulls the camera in front of the blocking object.
    	if (Physics.Raycast(target, direction, out hit, distance, lineOfSightMask.value))
    	{
    		return hit.distance;
    	}
		else{
			return distance;
		}
    }
}
