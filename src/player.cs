/*
 * Drives a four-wheeled vehicle from touch and keyboard input and tracks the level outcome. Each
 * physics step FixedUpdate copies the multitouch flags and the on-screen steering angle, derives
 * an engine rpm, lets shiftgears pick a gear, then sets motor torque on all four WheelColliders
 * and steer angle on the front pair. Collisions set levelfail or levelcomplete, and a later step
 * loads the completion scene when only the second is set. Each step also writes the driver
 * position, body rotation and numeric level into static fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class player : MonoBehaviour
{
	public WheelCollider frontleft;

	public WheelCollider frontright;

	public WheelCollider rearleft;

	public WheelCollider rearright;

	public float speed;

	/// <summary>
	/// Must hold at least one entry, because currentgear indexes it and every torque line divides
	/// by the selected ratio.
	/// </summary>
	public float[] gearratio;

	public int currentgear;

	private float engrpm;

	public Transform com;

	private bool isaccelarate;

	private bool isbrake;

	private float steeringangle;

	private bool isreverse;

	public float steerstrength = 30f;

	private bool levelfail;

	private bool levelcomplete;

	private float engtorque = 250f;

	public float maxengrpm = 3000f;

	public float minengrpm = 1000f;

	private string Gearvalue;

	private float mass = 1000f;

	private GameObject driver;

	public static Vector3 drivepos;

	public static Quaternion driverrotation;

	public static float timeseconds;

	public static int currentlevel;

	private string levelname;

	private GUITexture pausebg;

	public static bool gamepause;

	public GUIStyle pauseStyle;

	private GUITexture pausesymbol;

	private Vector3 pausePos = new Vector3(0.21f, 0.3f, 1f);

	public Texture2D camsymbol;

	public static int camview = 1;

	private float currentspeed;

	private float slipForwardFriction;

	private float slipSidewayFriction;

	private float myForwardFriction;

	private float mySidewayFriction;

	private float accel;

	private int appropriategear;

	private void Awake()
	{
		// Makes the pause icon a square one twelfth of the screen width and the backdrop about
		// half the screen, then hides the backdrop until a tap in MovementControl shows it.
		pausesymbol = GameObject.Find("pause").guiTexture;
		pausesymbol.pixelInset = new Rect(0f, 0f, Screen.width / 12, Screen.width / 12);
		pausebg = GameObject.Find("pausescreen").guiTexture;
		pausebg.pixelInset = new Rect(0f, 0f, Screen.width / 1.9f, Screen.height / 2f);
		pausebg.gameObject.SetActive(value: false);
	}

	private void Start()
	{
		// centerOfMass is in local space, so this lowers it 1.5 units along the body's own y axis.
		base.rigidbody.centerOfMass += new Vector3(0f, -1.5f, 0f);
	}

	private void FixedUpdate()
	{
		slipForwardFriction = 0.05f;
		slipSidewayFriction = 0.022f;
		// The unslipped friction is read back from the front-left wheel every step, so ReverseSlip
		// always has the current values to restore.
		myForwardFriction = frontleft.forwardFriction.stiffness;
		mySidewayFriction = frontleft.sidewaysFriction.stiffness;
		isaccelarate = multitouch.accelG;
		isbrake = multitouch.deAccelG;
		steeringangle = steering.angle;
		isreverse = multitouch.gearG;
		print("isaccc" + isaccelarate);
		print("isbrake" + isbrake);
		base.rigidbody.AddForce(Physics.gravity * 10f);
		// Averages the two front wheel rpms and scales by the current ratio: 400 and 600 rpm with
		// ratio 2 give 1000.
		engrpm = (frontleft.rpm + frontright.rpm) / 2f * gearratio[currentgear];
		shiftgears();
		if (isaccelarate)
		{
			// Each front wheel gets engtorque / ratio * accel and each rear wheel half that: ratio
			// 2.5 and accel 0.25 give 25 and 12.5.
			if (isreverse)
			{
				// A negative accel turns the same formula into reverse torque.
				accel = -0.1f;
				frontleft.motorTorque = engtorque / gearratio[currentgear] * accel;
				frontright.motorTorque = engtorque / gearratio[currentgear] * accel;
				rearleft.motorTorque = engtorque / gearratio[currentgear] * accel / 2f;
				rearright.motorTorque = engtorque / gearratio[currentgear] * accel / 2f;
			}
			else
			{
				accel = 0.25f;
				frontleft.motorTorque = engtorque / gearratio[currentgear] * accel;
				frontright.motorTorque = engtorque / gearratio[currentgear] * accel;
				rearleft.motorTorque = engtorque / gearratio[currentgear] * accel / 2f;
				rearright.motorTorque = engtorque / gearratio[currentgear] * accel / 2f;
			}
		}
		else if (isbrake && accel >= 0f)
		{
			// Braking only tapers forward torque, cutting accel by a tenth per step (0.25, 0.225,
			// 0.2025...). After reversing, accel is negative, so this branch is skipped.
			accel -= accel / 10f;
			frontleft.motorTorque = engtorque / gearratio[currentgear] * accel;
			frontright.motorTorque = engtorque / gearratio[currentgear] * accel;
			rearleft.motorTorque = engtorque / gearratio[currentgear] * accel / 2f;
			rearright.motorTorque = engtorque / gearratio[currentgear] * accel / 2f;
		}
		else if (!isbrake && !isaccelarate)
		{
			// With neither pedal held, the body's velocity is set to zero every step.
			base.rigidbody.velocity = Vector3.zero;
		}
		// Keyboard axis plus the wheel angle clamped to ±100 and divided by 95. An angle of 95
		// with no key gives 30 degrees at the default steerstrength.
		frontleft.steerAngle = steerstrength * (Input.GetAxis("Horizontal") + Mathf.Clamp(steeringangle, -100, 100) / 95f);
		frontright.steerAngle = steerstrength * (Input.GetAxis("Horizontal") + Mathf.Clamp(steeringangle, -100, 100) / 95f);
		driver = GameObject.Find("Driverpositionnew");
		drivepos = driver.transform.position;
		driverrotation = base.transform.rotation;
		levelname = Application.loadedLevelName;
		print("levelname" + levelname);
		// Takes everything after the first five characters of the scene name, so LEVEL12 gives 12.
		// A shorter or non-numeric name throws here.
		currentlevel = int.Parse(levelname.Substring(5));
		print("level :: " + currentlevel);
		// Once levelfail is set, touching the destination never triggers the completion scene.
		if (!levelfail && levelcomplete)
		{
			Application.LoadLevel("levelcomplete");
		}
		if (Input.GetMouseButton(0))
		{
			MovementControl(Input.mousePosition);
		}
	}

	private void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.name == "obstacle")
		{
			print("Level fail");
			levelfail = true;
			JControlledCar.mee.LevelFail();
			print("collie" + col.gameObject);
		}
		if (col.gameObject.name == "Destination")
		{
			levelcomplete = true;
			print("Level clear");
		}
	}

	private void MovementControl(Vector2 position)
	{
		if (pausesymbol.GetScreenRect().Contains(position))
		{
			pausebg.gameObject.SetActive(value: true);
			Time.timeScale = 0f;
		}
		// Speed estimate from wheel radius and rpm. Its sign follows the rpm: radius 0.5 and 100
		// rpm give 18, and backward spin gives a negative value.
		currentspeed = 6f * frontleft.radius * frontleft.rpm * 60f / 1000f;
		ReverseSlip();
	}

	private void OnGUI()
	{
		GUIStyle emptyStyle = new GUIStyle();
		emptyStyle.padding = new RectOffset(0, 0, 0, 0);
		// The camera button cycles camview through 1, 2, 3 and back to 1. The label beside it
		// shows the current value.
		if (GUI.Button(new Rect(Screen.width / 16, Screen.height / 16, Screen.width / 8, Screen.height / 8), camsymbol, emptyStyle))
		{
			if (camview < 3)
			{
				camview++;
			}
			else
			{
				camview = 1;
			}
		}
		GUI.Label(new Rect(Screen.width / 3, Screen.height / 32, Screen.width / 4, Screen.height / 4), string.Empty + camview);
	}

	private IEnumerator wait(float sec)
	{
		yield return new WaitForSeconds(sec);
	}

	private void shiftgears()
	{
		// Upshift picks the lowest index that keeps the front-left wheel under maxengrpm. With
		// ratios {3, 2, 1} at 1200 rpm, 3600 fails and index 1 is chosen. If no ratio fits, the
		// gear stays.
		if (engrpm >= maxengrpm)
		{
			int newgear = currentgear;
			for (int i = 0; i < gearratio.Length; i++)
			{
				if (frontleft.rpm * gearratio[i] < maxengrpm)
				{
					newgear = i;
					break;
				}
			}
			currentgear = newgear;
		}
		// Downshift scans from the last index down for the first ratio that lifts the front-left
		// wheel above minengrpm, otherwise keeping the gear. Both checks can run in one call.
		if (engrpm <= minengrpm)
		{
			appropriategear = currentgear;
			for (int i = gearratio.Length - 1; i >= 0; i--)
			{
				if (frontleft.rpm * gearratio[i] > minengrpm)
				{
					appropriategear = i;
					break;
				}
			}
			currentgear = appropriategear;
		}
	}

	private void ReverseSlip()
	{
		// Negative speed selects the low slip friction pair; otherwise the pair read from the
		// wheel is used.
		if (currentspeed < 0f)
		{
			SetFrontSlip(slipForwardFriction, slipSidewayFriction);
		}
		else
		{
			SetFrontSlip(myForwardFriction, mySidewayFriction);
		}
	}

	private void SetRearSlip(float currentForwardFriction, float currentSidewayFriction)
	{
	}

	private void SetFrontSlip(float currentForwardFriction, float currentSidewayFriction)
	{
	}
}
