using UnityEngine;

/// Move an object to the destination when it enters the trigger ///
public class JTeleport : MonoBehaviour {
	/// <summary>
	/// Moves the entering rigidbody to the destination's horizontal position, keeping its own
	/// height plus 0.1, and hands DoSpawn on to it.
	/// </summary>
	public Transform dest;
	
	void OnTriggerEnter (Collider colInfo) {
		Vector3 pos=dest.position;
		pos.y=colInfo.attachedRigidbody.transform.position.y+0.1f;
		colInfo.attachedRigidbody.transform.position=pos;
		colInfo.attachedRigidbody.SendMessage("DoSpawn",SendMessageOptions.DontRequireReceiver);
	}
}
