/*
 * Turns a needle by speed times factor and rolls odometer dials from the car's total distance.
 */
using UnityEngine;

/// Rotate a dial based on the car's speed ///
public class JDisplaySpeed : MonoBehaviour {
	public JCar car;
	public Transform[] dials;
	public float factor=1.2f;
	
	void Start () {
	
	}
	
	void Update () {
		transform.localRotation=Quaternion.Euler(0,car.CurrentSpeed*factor,0);
		int dist=(int)car.TotalDistance;
		// A negative distance wraps by adding 100000000.
		if (dist<0) dist=100000000+dist;
		int roll=dist%100;
		dist/=100;
		for (int nr=0; nr<dials.Length; nr++) {
			int digit=dist%10;
			// Each dial shows its digit times 36 degrees plus the roll from the last two digits,
			// which carries onward only past a 9. For example, 1950 gives dial one (9+0.5)*36 =
			// 342 and dial two (1+0.5)*36 = 54.
			float angle=(digit+roll*0.01f)*36;
			if (digit<9) roll=0;
			dist/=10;
			dials[nr].localRotation=Quaternion.Euler(-angle,0,0);
		}
	}
}
