/*
 * Reads the number of contact points of each collision that hits this object.
 */
using UnityEngine;

/// Count the collision points ///
public class JCollide : MonoBehaviour {
	public GameObject prefab;
	public Collider handleMe;
	
	void OnCollisionEnter (Collision c) {
		int points=c.contacts.Length;
	}
}
