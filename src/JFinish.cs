/*
 * The ports of a route, passed in order by the body who. Target is the next port's position, and
 * the finish's own once all are passed.
 */
using UnityEngine;

/// Control the ports of a route ///
public class JFinish : MonoBehaviour {
	public Rigidbody who;
	public JPort[] ports;
	private int nextPort;
	
	/// <summary>
	/// Port nr counts only when it is the next one; returns whether port nr has been passed.
	/// </summary>
	public bool PassPort (int nr) {
		if (nr==nextPort) nextPort++;
		return nr<nextPort;
	}
	
	public Vector3 Target () {
		if (nextPort<ports.Length) return ports[nextPort].transform.position;
		return transform.position;
	}
}
