/*
 * On r, stops the body, keeps only its heading, turned by the Horizontal axis times 5 and wrapped
 * to 0-360, and lifts it one unit.
 */
using UnityEngine;

/// Let the car flip or slide around and reset it on 'r' ///
public class JFlipBack : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
		if (Input.GetKeyDown("r")){
			rigidbody.velocity=new Vector3 (0,0,0);
			Vector3 v=transform.localRotation.eulerAngles;
			v.x=0;
			v.y=Mathf.Repeat(v.y+Input.GetAxis("Horizontal")*5,360);
			v.z=0;
			transform.localRotation=Quaternion.Euler(v);
			transform.localPosition=transform.localPosition+Vector3.up;
		}
	}
}
