/*
 * A hit faster than impactFactor lifts the object by yOffset, makes it dynamic, pushes it at the
 * lifted contact point and upward, then removes this script so the effect happens once.
 */
using UnityEngine;

/// Turn this object into a rigidbody on collision ///
public class JCollateralDamage : MonoBehaviour {
	public float forceFactor=20;
	public float yOffset=0.5f;
	public float impactFactor=5;
	
	void OnCollisionEnter (Collision col) {
		if (col.relativeVelocity.magnitude>impactFactor){
			Vector3 pos=transform.position;
			pos.y+=yOffset;
			Vector3 contact=col.contacts[0].point;
			contact.y+=yOffset;
			transform.position=pos;
			rigidbody.isKinematic=false;
			rigidbody.AddForceAtPosition(col.relativeVelocity*forceFactor,contact);
			rigidbody.AddForce(Vector3.up*col.relativeVelocity.magnitude);
			Destroy(this);
		}
	}
}
