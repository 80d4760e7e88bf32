// Stand-in for VehicleControl, a vehicle-physics asset that is not here: only the fields that src/
// reads and writes. It simulates nothing; the host sets speed and curTorque as the physics would.
using UnityEngine;

public class VehicleControl : MonoBehaviour {
	public float steer;
	public float steerDivider = 270;
	public float speed;
	public float curTorque;
	public CarSetting carSetting = new CarSetting();

	public class CarSetting {
		public float shiftPower;
	}
}
