/*
 * Eases a dial's x rotation toward gear times factor; with the default factor, gear 3 aims at -108
 * degrees.
 */
using UnityEngine;

/// Rotate a dial based on the car's current gear ///
public class JDisplayGear : MonoBehaviour {
	public JCar car;
	public float factor=-36;
	private float reading;
	
	void Start () {
	
	}
	
	void Update () {
		reading=0.8f*reading+0.2f*car.CurrentGear*factor;
		transform.localRotation=Quaternion.Euler(reading,0,0);
	}
}
