/*
 * The car under JControlledCar and JGhostCar. Gear 0 is reverse and gears 1 and up go forward.
 * HandleMotor steers the front wheels by steer, drives the wheels that wheelDrive names by accel
 * through the current gear's ratio, and updates RPM, speed and distance; the subclasses call it
 * every physics step.
 */
using UnityEngine;

public enum JWheelType { Front, Back, All }

/// A car with a motor, gears and wheels ///
public class JCar : MonoBehaviour {
	[System.Serializable]
	public class WheelData {
		public WheelCollider col;
		public bool front;
	}
	public WheelData[] wheels;
	public JWheelType wheelDrive = JWheelType.Back;
	// Gear 0 is reverse, so its ratio is negative.
	public float[] gearRatios = {-20f, 20f, 14f, 10f, 7.5f};
	public float motorTorque = 40f;
	public float maxSteer = 30f;
	private int currentGear = 1;
	private float motorRPM;
	private float currentSpeed;
	private float totalDistance;
	private float lastSteer;
	private float lastAccel;
	
	public int CurrentGear { get { return currentGear; } }
	public bool MotorRunning { get { return !rigidbody.isKinematic; } }
	public float MotorRPM { get { return motorRPM; } }
	/// Forward speed in km/h; negative while reversing.
	public float CurrentSpeed { get { return currentSpeed; } }
	/// Distance driven forward, less the distance driven back.
	public float TotalDistance { get { return totalDistance; } }
	public float LastSteer { get { return lastSteer; } }
	public float LastAccel { get { return lastAccel; } }
	
	public void ShiftUp () {
		if (currentGear < gearRatios.Length-1) currentGear++;
	}
	
	public void ShiftDown () {
		if (currentGear > 0) currentGear--;
	}
	
	protected void HandleMotor (float steer, float accel) {
		lastSteer = steer;
		lastAccel = accel;
		float ratio = gearRatios[currentGear];
		float wheelRPM = 0;
		int driven = 0;
		foreach (WheelData wheel in wheels) {
			if (wheel.front) wheel.col.steerAngle = steer*maxSteer;
			bool drive = wheelDrive == JWheelType.All || (wheelDrive == JWheelType.Front) == wheel.front;
			wheel.col.motorTorque = drive ? accel*ratio*motorTorque : 0;
			if (drive) {
				wheelRPM += wheel.col.rpm;
				driven++;
			}
		}
		motorRPM = driven > 0 ? Mathf.Abs(wheelRPM/driven*ratio) : 0;
		float forward = Vector3.Dot(rigidbody.velocity, transform.forward);
		currentSpeed = forward*3.6f;
		totalDistance += forward*Time.fixedDeltaTime;
	}
}
