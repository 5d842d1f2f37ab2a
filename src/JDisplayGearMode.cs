/*
 * Eases a dial toward 0 degrees in automatic mode and toward 35 degrees in manual mode, 20% each
 * frame.
 */
using UnityEngine;

/// Rotate a dial based on the car's gear mode ///
public class JDisplayGearMode : MonoBehaviour {
	public JControlledCar car;
	public float factor=35;
	private float reading;
	
	void Start () {
	
	}
	
	void Update () {
		reading=0.8f*reading+0.2f*(car.automatic?0:1)*factor;
		transform.localRotation=Quaternion.Euler(reading,0,0);
	}
}
