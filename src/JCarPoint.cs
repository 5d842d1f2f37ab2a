/*
 * One recorded physics step of a car: where it was, how it moved and how it was driven.
 */
using UnityEngine;

/// A point on a recorded route ///
public class JCarPoint {
	public Vector3 pos;
	public Quaternion rot;
	public Vector3 vel;
	public float steer;
	public float accel;
	public int gear;
}
