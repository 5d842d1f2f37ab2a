/*
 * Replays a recorded route as a car, one recorded point per physics step, placing the body exactly
 * and still feeding the recorded steering and pedal to HandleMotor.
 */
using UnityEngine;

/// Drive along a route that was previously recorded ///
public class JGhostCar : JCar {
	public JRecordRoute playback;
	public int playbackPos;
	public int endPos;
	
	/// <summary>
	/// Places the car at startStamp if that stamp is valid; otherwise the ghost is destroyed at
	/// once.
	/// </summary>
	public void Activate (int startStamp, int endStamp) {
		playbackPos=startStamp;
		endPos=endStamp;
		if (playback.IsValid(playbackPos)) {
			JCarPoint cp=playback.GetHistory(playbackPos);
			transform.localPosition=cp.pos;
			transform.localRotation=cp.rot;
			gameObject.SetActiveRecursively(true);
		}
		else Destroy (gameObject);
	}
	
	void FixedUpdate () {
		if (playback==null) return;
		
		float steer=0;
		float accel=0;
		int newGear=CurrentGear;
		
		// The range is inclusive: the ghost is destroyed once the step after endPos is reached.
		if (playbackPos>endPos){
			Destroy (gameObject);
			return;
		}
		
		JCarPoint cp=playback.GetHistory(playbackPos++);
		steer=cp.steer;
		accel=cp.accel;
		newGear=cp.gear;
		transform.localPosition=cp.pos;
		transform.localRotation=cp.rot;
		rigidbody.velocity=cp.vel;
		
		// Moves at most one gear per step toward the recorded gear.
		if(newGear>CurrentGear) ShiftUp();
		else if (newGear<CurrentGear) ShiftDown();
		
		HandleMotor(steer,accel);
	}
}
