/*
 * Eases a dial's y rotation toward RPM times factor, so 2700 RPM aims at about 100 degrees; a
 * stopped motor aims at 0.
 */
using UnityEngine;

/// Rotate a dial based on the cars' rotations per minute ///
public class JDisplayRPM : MonoBehaviour {
	public JCar car;
	public float factor=0.0372f;
	private float reading;
	
	void Start () {}
	
	void Update () {
		reading=0.8f*reading+0.2f*(car.MotorRunning?car.MotorRPM*factor:0);
		transform.localRotation=Quaternion.Euler(0,reading,0);
	}
}
