/*
 * Only the rigidbody tracked by finish counts, and passed takes PassPort's result for port nr.
 */
using UnityEngine;

/// Control a single port on a route ///
public class JPort : MonoBehaviour {
	public JFinish finish;
	public int nr;
	public bool passed;
	
	void OnTriggerEnter (Collider colInfo) {
		if (colInfo.attachedRigidbody!=finish.who) return;
		passed=finish.PassPort(nr);
	}
}
