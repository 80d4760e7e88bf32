/*
 * Turns a dragged mouse or touch point into a steering value. Update routes input to OnDown,
 * OnDrag and OnUp, which accumulate a wheel angle in total, and the changed total is written as
 * total / steerDivider to the VehicleControl's steer. When input is released, Update eases total
 * back to zero each frame. OnGUI draws the wheel texture rotated by total degrees. Pause stops all
 * of this while set.
 */
using UnityEngine;

public class RotationCar : MonoBehaviour {
	public Camera hcamera;
	private bool flag;
	private bool isMouseUp;
	private Rect steeringRect;
	private Rect steeringTouchArea;
	public Texture2D touchRectTexture;
	public Texture2D texture_steering;
	private float stx;
	private float sty;
	private VehicleControl carScript;
	public GameObject Car;
	public GameObject ambulance;
	private Vector2 p1;
	private Vector2 p2;
	private float angle2;
	private float angle1;
	private float total;
	private float prevtotal;
	private bool isClockwise;
	private bool isPaused;
	private RuntimePlatform Platform;
	private RaycastHit hit;
	private RaycastHit hit2;

	/// <summary>
	/// Index of the touch that began inside the steering area; only that touch's Ended or Canceled
	/// phase releases the wheel.
	/// </summary>
	private int steeringTouchPoint;

	/// <summary>
	/// While true, Update does nothing, so steering neither follows input nor returns to centre.
	/// </summary>
	private void Pause (bool val){
		isPaused = val;
	}

	//setup car gameobject + scripts based on Level Number
	private void Start () {
		Debug.Log ("inside Start of RotationCar, objectFound: " + Car);
		sty = Utils.getY(350);
		stx = Utils.getX(20);
		flag = false;
		switch (Constants.LevelNumber) {
				case 1 :				
						carScript = Car.GetComponent("VehicleControl") as VehicleControl;
						break;
			
		case 2:
				carScript = Car.GetComponent("VehicleControl") as VehicleControl;
				break;
			
		case 3:
				carScript = Car.GetComponent("VehicleControl") as VehicleControl;
				break;
			
		case 4:
				carScript = Car.GetComponent("VehicleControl") as VehicleControl;
				break;
			
		case 5:
				carScript = Car.GetComponent("VehicleControl") as VehicleControl;
				break;
			
		case 6:
				carScript = Car.GetComponent("VehicleControl") as VehicleControl;
				break;
			
		case 7:
				carScript = Car.GetComponent("VehicleControl") as VehicleControl;
				break;
			
		case 8:
				carScript = Car.GetComponent("VehicleControl") as VehicleControl;
				break;
			
		case 9:
				carScript = Car.GetComponent("VehicleControl") as VehicleControl;
				break;
			
		case 10:
				carScript = Car.GetComponent("VehicleControl") as VehicleControl;
				break;

				}
		// Wheel rect in GUI space, with y counted from the top; its size is the texture size plus
		// 105, scaled through Utils.getX for both width and height.
		steeringRect = new Rect (stx, sty, Utils.getX (texture_steering.width + 105), Utils.getX (texture_steering.height + 105));
		// The touch area is larger than the wheel and starts 110 above it, so touches a little
		// outside the drawn wheel still count.
		steeringTouchArea = new Rect (10f,sty - 110 ,Utils.getX(texture_steering.width + 390), Utils.getY(texture_steering.height + 380));
		// Update uses Platform to choose between editor mouse and keyboard input and touch input.
		Platform = Application.platform;

	}
	
	private void Update () {
		if (!isPaused){
			Ray ray = hcamera.ScreenPointToRay(Input.mousePosition);
			if(Platform == RuntimePlatform.OSXEditor || Platform == RuntimePlatform.WindowsEditor) {
		    	if(Input.GetAxis("Horizontal") > 0) {
					isMouseUp = false;
                    // Each frame the horizontal axis adds up to 20 degrees, so holding a key at
                    // full axis for 10 frames turns the wheel 200 degrees.
                    total += Input.GetAxis("Horizontal") * 20;
                    carScript.steer = total / carScript.steerDivider;
		        }
		        if(Input.GetAxis("Horizontal") < 0) {
					isMouseUp = false;
                    total += Input.GetAxis("Horizontal") * 20;
                    carScript.steer = total / carScript.steerDivider;
		        }
					if(Input.GetMouseButtonDown(0)){
						OnDown(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
					}
					if(Input.GetMouseButton(0)){
						OnDrag(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
					}else if(Input.GetMouseButtonUp(0)){
						OnUp();
					}

			
					}else{
				//integration of multiple touch phases standard touch mechanisam
				if(Input.touchCount==0){
					OnUp();
				}
				for (int i=0; i<Input.touchCount; i++) {
					Touch touch = Input.GetTouch(i);
					ray = hcamera.ScreenPointToRay(touch.position);
					// Only a touch that begins inside the area grabs the wheel; its index is
					// stored so that other fingers lifting do not release it.
					if(touch.phase == TouchPhase.Began && isInBounds(touch.position)){
						OnDown(touch.position);
						steeringTouchPoint = i;
					}
					if(touch.phase == TouchPhase.Moved && isInBounds(touch.position)){
						OnDrag(touch.position);
					}else if(touch.phase == TouchPhase.Ended){
						if(i == steeringTouchPoint) {
							OnUp();		
						}
					}else if(touch.phase == TouchPhase.Canceled && i == steeringTouchPoint){
						OnUp();
					}
				}
			}	
			//rotating steering opposite direction when touch is not on the screen 
			if (isMouseUp){
				if (total > 0){
					total -= Utils.getX (14);
					if (total<0){
						total = 0;
						isMouseUp = false;
					}
				    carScript.steer = total / carScript.steerDivider;
				}
				else if (total < 0){
					total += Utils.getX (14);
					if (total>0){
						total = 0;
						isMouseUp = false;
					}
				    carScript.steer = total / carScript.steerDivider;
				}
			}
		}
	}
	private bool isInBounds(Vector2 position) {
	    // Screen positions count y from the bottom, while the GUI Rect counts from the top, so y
	    // is flipped before the test.
	    Vector2 r = new Vector2(position.x, Screen.height - position.y);
		return steeringTouchArea.Contains(r);
	}
	//down cordiantes of touch recieving
	private void OnDown(Vector2 touch){
		isMouseUp = false;
		p1 = touch;
		// Centre of the wheel in screen coordinates: the GUI y of the centre is flipped with
		// Screen.height so it matches the input position.
		angle1 = GetAngleOfLineBetweenTwoPoints (new Vector2 (stx + steeringRect.width/2 , Screen.height - sty - steeringRect.height/2),p1);
	}
	//drag touch cordinates will be calculate
	private void OnDrag(Vector2 touch){
		angle2 = GetAngleOfLineBetweenTwoPoints (new Vector2 (stx + steeringRect.width/2 , Screen.height - sty - steeringRect.height/2),touch);
		// The ±270 clamp runs before this drag's change is added, so total can pass the limit by
		// one step until the next clamp here or in OnGUI.
		if (total > 270)
					total = 270;
		if (total < -270)
			total = -270;
		int ang1 ,ang2 ;
		// Angles are truncated to whole degrees; moves under one degree leave ang1 equal to ang2
		// and change nothing, though angle1 still advances below.
		ang1 = (int)angle1;
		ang2 = (int)angle2;
		if (ang1 != ang2){
			// A change is applied only when both angles lie on the same side of the x axis, so a
			// step across 0° or ±180° is dropped. Example: ang1 = -30 and ang2 = -50 give total +=
			// 50 - 30 = 20; ang1 = 30 and ang2 = 10 also give +20, both a clockwise turn on
			// screen.
			if (ang1 < 0 && ang2 < 0){
				total = total + Mathf.Abs(ang2) - Mathf.Abs(ang1);
				carScript.steer = total / carScript.steerDivider;
			}
			if (ang1 > 0 && ang2 > 0){
				total = total + Mathf.Abs(ang1) - Mathf.Abs(ang2);
				carScript.steer = total / carScript.steerDivider;
			}
			// isClockwise records whether the last applied step raised or lowered total.
			if (total >= prevtotal)
				isClockwise = true;
			else if (total <= prevtotal)
				isClockwise = false;
			prevtotal = total;
		}
		angle1 = angle2;
		p1 = touch;	
	}
	//mouse or touch UP event
	private void OnUp(){
		// Setting isMouseUp makes Update start easing total back to zero.
		angle1 = angle2;
		isMouseUp = true;
	}
	//getting angle of the touch cordinates
	private float GetAngleOfLineBetweenTwoPoints(Vector2 p1 , Vector2 p2) {
		float xDiff = p2.x - p1.x;
		float yDiff = p2.y - p1.y;
		// Atan2 returns radians in (-π, π]; after conversion the result lies in (-180, 180]
		// degrees, measured counter-clockwise from +x with y up.
		return Mathf.Atan2(yDiff,xDiff) * (180.0f/ Mathf.PI);
	}
	//GUI steering texture
	private void OnGUI(){
		if (transform != null){			
			if (total > 270)
				total = 270;
			if (total < -270)
				total = -270;
			GUI.color = new Color32(255,255,255,150);
			GUI.depth = 2;
			GUI.color = new Color32 (255, 255, 255, 255);
			// Rotates the following GUI drawing by total degrees about the wheel's centre in GUI
			// coordinates, so the drawn wheel matches the steering amount.
			GUIUtility.RotateAroundPivot (total, new Vector2 (stx + steeringRect.width / 2, sty + steeringRect.height / 2));
			GUI.DrawTexture (steeringRect, touchRectTexture);

		}

		
	}

}
