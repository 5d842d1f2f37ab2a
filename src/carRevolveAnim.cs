/*
 * Spins its object every frame by y and z degrees about its own axes.
 */
using UnityEngine;

public class carRevolveAnim : MonoBehaviour {

	
	public float z;
	public float y;

	void Update () {
		
		transform.Rotate (new Vector3 (0f, y, z));
	}
}
