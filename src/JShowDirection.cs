/*
 * Points a needle at the finish target in the horizontal plane, relative to the car's heading; it
 * holds still within about 0.32 units.
 */
using UnityEngine;

/// Rotate a needle towards a target ///
public class JShowDirection : MonoBehaviour {
	public JFinish finish;
	public JCar car;
	
	void Update () {
		Vector3 dir=finish.Target()-car.transform.position;
		dir.y=0;
		if (dir.sqrMagnitude<0.1) return;
		transform.rotation=Quaternion.LookRotation(dir)*Quaternion.Inverse(car.transform.rotation);
	}
}
