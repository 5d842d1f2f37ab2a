/*
 * Eases a dial's x rotation toward the car's drive type, moving 20% of the way each frame: Front
 * maps to 0, All to 51 and Back to 102 degrees.
 */
using UnityEngine;

/// Rotate a dial based on the car's wheel drive ///
public class JDisplayDrive : MonoBehaviour {
	public JCar car;
	private float reading;
	public float factor=51;
	
	void Start () {
	
	}
	
	void Update () {
		int state=0;
		switch (car.wheelDrive) {
		case JWheelType.Front: state=0; break;
		case JWheelType.Back: state=2; break;
		case JWheelType.All: state=1; break;
		}
		reading=0.8f*reading+0.2f*state*factor;
		transform.localRotation=Quaternion.Euler(reading,0,0);
	}
}
