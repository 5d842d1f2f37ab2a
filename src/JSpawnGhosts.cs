/*
 * The first DoSpawn only stores a stamp; each later one spawns a ghost that replays the route from
 * the previous stamp to the current one.
 */
using UnityEngine;

/// Spawn a ghost car whenever we reach a teleport ///
public class JSpawnGhosts : MonoBehaviour {
	public JGhostCar original;
	public JRecordRoute record;
	private int lastSaved=-1;
	
	private void Spawn (int startStamp, int endStamp) {
		JGhostCar gc=(JGhostCar)Instantiate(original);
		gc.Activate(startStamp,endStamp);
	}
	
	public void DoSpawn(){
		int stamp=record.GetPos();
		if (lastSaved>=0) Spawn(lastSaved,stamp);
		lastSaved=stamp;
	}
}
