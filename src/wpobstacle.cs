/*
 * Drives an object along its assigned waypoints at a fixed speed. Advancing to the next waypoint
 * waits until a per-car start flag in moveCarNow matches this object's name for the current
 * JControlledCar level. Each frame, Update first may advance targetwaypoint, then always steps the
 * object toward the current target, and finally sets the shared tyrespin flag that tyrerotate
 * reads. The wait coroutine started in Start gates advancing through isstart, and OnDrawGizmos
 * shows the path in the editor.
 */
using UnityEngine;
using System.Collections;

public class wpobstacle : MonoBehaviour
{
	/// <summary>
	/// Must hold at least one entry, since Update and the destination check index into it without a
	/// length check.
	/// </summary>
	public Transform[] waypoints;
	/// <summary>
	/// A waypoint counts as reached once the object is within this distance; this is also the
	/// radius of the editor spheres.
	/// </summary>
	public float waypointRadius = 1f;
	/// <summary>
	/// Units per second; MoveTowards never overshoots, so each frame moves at most speed times
	/// deltaTime.
	/// </summary>
	public float speed = 2f;
	/// <summary>
	/// When false, the component disables itself after the last waypoint is reached.
	/// </summary>
	public bool loop;
	private Vector3 currentHeading;
	private Vector3 targetHeading;
	/// <summary>
	/// Index into waypoints of the point being moved toward; it starts at 0 and wraps to 0 after
	/// the last one.
	/// </summary>
	private int targetwaypoint;
	private Transform _transform;
	private bool isstart;
	/// <summary>
	/// Static, so all instances write one flag; its value at any moment is whatever the last
	/// instance to run Update set.
	/// </summary>
	public static bool tyrespin;
	void Start()
	{
		// isstart stays false until this coroutine resumes after its zero-second wait, so no
		// waypoint is advanced before then.
		StartCoroutine(wait());
		_transform = transform;
		targetwaypoint = 0;
		tyrespin = false;
		isstart = false;
	}
	
	void Update()
	{
		//for straight cars in level 1 movement
		
		if(JControlledCar.currentlevel==1)
		{
			// Advancing needs isstart and the startnow flag whose number matches this object's
			// name, so straightMovingCars3 advances only once moveCarNow.startnow3 is set. Level 1
			// checks four names and the other levels six, so cars 5 and 6 never advance on level
			// 1. The move below still runs when this gate is closed, so an unstarted car goes to
			// waypoint 0 and waits there.
			if(isstart && moveCarNow.startnow1 && this.gameObject.transform.name=="straightMovingCars1" || isstart && moveCarNow.startnow2 && this.gameObject.transform.name=="straightMovingCars2" || 
			   isstart && moveCarNow.startnow3 && this.gameObject.transform.name=="straightMovingCars3" || isstart && moveCarNow.startnow4 && this.gameObject.transform.name=="straightMovingCars4")
			{
				// Example with three waypoints and loop false: reaching index 2 within the radius
				// makes targetwaypoint 3, which wraps to 0 and disables the component. The move
				// below still runs once this frame, stepping toward waypoint 0.
				if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
				{
					targetwaypoint++;
					
					if (targetwaypoint >= waypoints.Length)
					{
						targetwaypoint = 0;
						if (!loop)
						{
							this.enabled = false;
						}
					}
				}
			}
		}
		if(JControlledCar.currentlevel==2)
		{
			// Levels 2 to 5 repeat the level 1 block with names 5 and 6 added.
			if(isstart && moveCarNow.startnow1 && this.gameObject.transform.name=="straightMovingCars1" || isstart && moveCarNow.startnow2 && this.gameObject.transform.name=="straightMovingCars2" || 
			   isstart && moveCarNow.startnow3 && this.gameObject.transform.name=="straightMovingCars3" || isstart && moveCarNow.startnow4 && this.gameObject.transform.name=="straightMovingCars4" || 
			   isstart && moveCarNow.startnow5 && this.gameObject.transform.name=="straightMovingCars5" || isstart && moveCarNow.startnow6 && this.gameObject.transform.name=="straightMovingCars6")
			{
				if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
				{
					targetwaypoint++;
					
					if (targetwaypoint >= waypoints.Length)
					{
						targetwaypoint = 0;
						if (!loop)
						{
							this.enabled = false;
						}
					}
				}
			}
		}
		if(JControlledCar.currentlevel==3)
		{
			if(isstart && moveCarNow.startnow1 && this.gameObject.transform.name=="straightMovingCars1" || isstart && moveCarNow.startnow2 && this.gameObject.transform.name=="straightMovingCars2" || 
			   isstart && moveCarNow.startnow3 && this.gameObject.transform.name=="straightMovingCars3" || isstart && moveCarNow.startnow4 && this.gameObject.transform.name=="straightMovingCars4" || 
			   isstart && moveCarNow.startnow5 && this.gameObject.transform.name=="straightMovingCars5" || isstart && moveCarNow.startnow6 && this.gameObject.transform.name=="straightMovingCars6")
			{
				if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
				{
					targetwaypoint++;
					
					if (targetwaypoint >= waypoints.Length)
					{
						targetwaypoint = 0;
						if (!loop)
						{
							this.enabled = false;
						}
					}
				}
			}
		}
		if(JControlledCar.currentlevel==4)
		{
			if(isstart && moveCarNow.startnow1 && this.gameObject.transform.name=="straightMovingCars1" || isstart && moveCarNow.startnow2 && this.gameObject.transform.name=="straightMovingCars2" || 
			   isstart && moveCarNow.startnow3 && this.gameObject.transform.name=="straightMovingCars3" || isstart && moveCarNow.startnow4 && this.gameObject.transform.name=="straightMovingCars4" || 
			   isstart && moveCarNow.startnow5 && this.gameObject.transform.name=="straightMovingCars5" || isstart && moveCarNow.startnow6 && this.gameObject.transform.name=="straightMovingCars6")
			{
				if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
				{
					targetwaypoint++;
					
					if (targetwaypoint >= waypoints.Length)
					{
						targetwaypoint = 0;
						if (!loop)
						{
							this.enabled = false;
						}
					}
				}
			}
		}
		if(JControlledCar.currentlevel==5)
		{
			if(isstart && moveCarNow.startnow1 && this.gameObject.transform.name=="straightMovingCars1" || isstart && moveCarNow.startnow2 && this.gameObject.transform.name=="straightMovingCars2" || 
			   isstart && moveCarNow.startnow3 && this.gameObject.transform.name=="straightMovingCars3" || isstart && moveCarNow.startnow4 && this.gameObject.transform.name=="straightMovingCars4" || 
			   isstart && moveCarNow.startnow5 && this.gameObject.transform.name=="straightMovingCars5" || isstart && moveCarNow.startnow6 && this.gameObject.transform.name=="straightMovingCars6")
			{
				if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
				{
					targetwaypoint++;
					
					if (targetwaypoint >= waypoints.Length)
					{
						targetwaypoint = 0;
						if (!loop)
						{
							this.enabled = false;
						}
					}
				}
			}
		}
		// Levels 6 and 12 share one block, as do 7 and 11 below. A level outside 1 to 12 matches
		// no block, so the car never advances past its first target.
		if(JControlledCar.currentlevel==6 || JControlledCar.currentlevel==12) 
		{
			if(isstart && moveCarNow.startnow1 && this.gameObject.transform.name=="straightMovingCars1" || isstart && moveCarNow.startnow2 && this.gameObject.transform.name=="straightMovingCars2" || 
			   isstart && moveCarNow.startnow3 && this.gameObject.transform.name=="straightMovingCars3" || isstart && moveCarNow.startnow4 && this.gameObject.transform.name=="straightMovingCars4" || 
			   isstart && moveCarNow.startnow5 && this.gameObject.transform.name=="straightMovingCars5" || isstart && moveCarNow.startnow6 && this.gameObject.transform.name=="straightMovingCars6")
			{
				if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
				{
					targetwaypoint++;
					
					if (targetwaypoint >= waypoints.Length)
					{
						targetwaypoint = 0;
						if (!loop)
						{
							this.enabled = false;
						}
					}
				}
			}
		}
		if(JControlledCar.currentlevel==7 || JControlledCar.currentlevel==11) 
		{
			if(isstart && moveCarNow.startnow1 && this.gameObject.transform.name=="straightMovingCars1" || isstart && moveCarNow.startnow2 && this.gameObject.transform.name=="straightMovingCars2" || 
			   isstart && moveCarNow.startnow3 && this.gameObject.transform.name=="straightMovingCars3" || isstart && moveCarNow.startnow4 && this.gameObject.transform.name=="straightMovingCars4" || 
			   isstart && moveCarNow.startnow5 && this.gameObject.transform.name=="straightMovingCars5" || isstart && moveCarNow.startnow6 && this.gameObject.transform.name=="straightMovingCars6")
			{
				if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
				{
					targetwaypoint++;
					
					if (targetwaypoint >= waypoints.Length)
					{
						targetwaypoint = 0;
						if (!loop)
						{
							this.enabled = false;
						}
					}
				}
			}
		}
		
		// Levels 8, 9 and 10 each repeat the same six-name check.
		if(JControlledCar.currentlevel==8)
		{
			if(isstart && moveCarNow.startnow1 && this.gameObject.transform.name=="straightMovingCars1" || isstart && moveCarNow.startnow2 && this.gameObject.transform.name=="straightMovingCars2" || 
			   isstart && moveCarNow.startnow3 && this.gameObject.transform.name=="straightMovingCars3" || isstart && moveCarNow.startnow4 && this.gameObject.transform.name=="straightMovingCars4" || 
			   isstart && moveCarNow.startnow5 && this.gameObject.transform.name=="straightMovingCars5" || isstart && moveCarNow.startnow6 && this.gameObject.transform.name=="straightMovingCars6")
			{
				if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
				{
					targetwaypoint++;
					
					if (targetwaypoint >= waypoints.Length)
					{
						targetwaypoint = 0;
						if (!loop)
						{
							this.enabled = false;
						}
					}
				}
			}
		}
		if(JControlledCar.currentlevel==9) 
		{
			if(isstart && moveCarNow.startnow1 && this.gameObject.transform.name=="straightMovingCars1" || isstart && moveCarNow.startnow2 && this.gameObject.transform.name=="straightMovingCars2" || 
			   isstart && moveCarNow.startnow3 && this.gameObject.transform.name=="straightMovingCars3" || isstart && moveCarNow.startnow4 && this.gameObject.transform.name=="straightMovingCars4" || 
			   isstart && moveCarNow.startnow5 && this.gameObject.transform.name=="straightMovingCars5" || isstart && moveCarNow.startnow6 && this.gameObject.transform.name=="straightMovingCars6")
			{
				if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
				{
					targetwaypoint++;
					
					if (targetwaypoint >= waypoints.Length)
					{
						targetwaypoint = 0;
						if (!loop)
						{
							this.enabled = false;
						}
					}
				}
			}
		}
		if(JControlledCar.currentlevel==10) 
		{
			if(isstart && moveCarNow.startnow1 && this.gameObject.transform.name=="straightMovingCars1" || isstart && moveCarNow.startnow2 && this.gameObject.transform.name=="straightMovingCars2" || 
			   isstart && moveCarNow.startnow3 && this.gameObject.transform.name=="straightMovingCars3" || isstart && moveCarNow.startnow4 && this.gameObject.transform.name=="straightMovingCars4" || 
			   isstart && moveCarNow.startnow5 && this.gameObject.transform.name=="straightMovingCars5" || isstart && moveCarNow.startnow6 && this.gameObject.transform.name=="straightMovingCars6")
			{
				if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
				{
					targetwaypoint++;
					
					if (targetwaypoint >= waypoints.Length)
					{
						targetwaypoint = 0;
						if (!loop)
						{
							this.enabled = false;
						}
					}
				}
			}
		}
		// Runs every frame whatever the level or gate, moving straight toward the current target.
		_transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * speed);
		// Unity compares Vector3 values approximately, so this logs on any frame the object sits
		// on the last waypoint.
		if(_transform.position == waypoints[waypoints.Length - 1].position)
		{
			print("destination");
		}
		// True only while heading for waypoint 1, so tyres spin on the first leg and stop once
		// that point is reached.
		if(targetwaypoint == 1)
		{
			tyrespin=true;
		}
		else
		{
			tyrespin=false;
		}
	}
	
	void OnDrawGizmos()
	{
		// Waypoints may be unset while editing; an empty array simply draws nothing.
		if (waypoints == null)
		{
			return;
		}
		for (int i = 0; i < waypoints.Length; i++)
		{
			// A translucent red sphere of waypointRadius marks each reach zone, and solid red
			// lines join consecutive waypoints. No line runs from the last back to the first, even
			// when loop is set.
			Gizmos.color = new Color(0.9f, 0.0f, 0.0f, 0.3f);
			Gizmos.DrawSphere(waypoints[i].position, waypointRadius);
			Gizmos.color = Color.red;
			
			
			Vector3 wpPosition = waypoints[i].position;
			
			if (i > 0)
			{
				Vector3 prevpPosition = waypoints[i - 1].position;
				
				Gizmos.DrawLine(prevpPosition, wpPosition);
			}
		}
	}
	IEnumerator wait()
	{
		// Yielding defers isstart until after Start returns, when Unity resumes the coroutine.
		yield return new WaitForSeconds(0.0f);
		isstart=true;
	}
}
