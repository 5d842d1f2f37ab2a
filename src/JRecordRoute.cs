/*
 * Records the car it sits on every physics step, with the steer, accel and gear that car last
 * drove with. A stamp is the index of a recorded step.
 */
using UnityEngine;
using System.Collections.Generic;

/// Record the route of a car ///
public class JRecordRoute : MonoBehaviour {
	private JCar car;
	private List<JCarPoint> history = new List<JCarPoint>();
	
	void Start () {
		car = (JCar) GetComponent(typeof(JCar));
	}
	
	void FixedUpdate () {
		JCarPoint cp=new JCarPoint();
		cp.pos=transform.localPosition;
		cp.rot=transform.localRotation;
		cp.vel=rigidbody.velocity;
		cp.steer=car.LastSteer;
		cp.accel=car.LastAccel;
		cp.gear=car.CurrentGear;
		history.Add(cp);
	}
	
	/// <summary>
	/// The stamp of the latest recorded step.
	/// </summary>
	public int GetPos () {
		return history.Count-1;
	}
	
	public bool IsValid (int stamp) {
		return stamp>=0 && stamp<history.Count;
	}
	
	public JCarPoint GetHistory (int stamp) {
		return history[stamp];
	}
}
