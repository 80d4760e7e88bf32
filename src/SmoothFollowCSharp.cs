using UnityEngine;

// Place the script in the Camera-Control group in the component menu
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollowCSharp : MonoBehaviour {

	public Transform target;
	public GameObject tempObj;
	public float distance = 6;
	public float height = 1.5f;
	public float heightDamping = 2;
	public float rotationDamping = 3;
	
	void Start () {
	
	}
		
	// Update is called once per frame
	void LateUpdate () {

		// The truck is looked up again every frame, so the camera follows whichever object
		// currently has the Truck tag.
		tempObj = GameObject.FindGameObjectWithTag ("Truck");
		target = tempObj ? tempObj.transform : null;

		// Early out if we don't have a target
		if (!target) 
			return;

		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y; 
		// The extra 3 puts the camera 4.5 units above the target with the default height.
		float wantedHeight = target.position.y + height+3;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Only angle and height are damped; the distance behind the target is exact every frame.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
	}
}
