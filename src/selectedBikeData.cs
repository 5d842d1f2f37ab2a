/*
 * Runs a vehicle selection screen. Start caches the five truck objects and unlock markers,
 * registers itself in mee, and hides lock icons and the share button according to saved progress.
 * Each frame, a click casts a ray from the main camera. Hitting a recognised truck collider stores
 * its name in selectedbike and leaves the scene, with trucks three to five gated on
 * TotalUnlockedLevs. Separately, SelectCar.clickCount decides which truck is tweened up into view
 * while the other four sink.
 */
using UnityEngine;

public class selectedBikeData : MonoBehaviour
{
	private int bikesUnlocked;

	/// <summary>
	/// Static so the choice survives the scene change made in goToOtherLevel; it defaults to
	/// truck1.
	/// </summary>
	public static string selectedbike = "truck1";

	private GameObject newtruck1;

	private GameObject newtruck2;

	private GameObject newtruck3;

	private GameObject newtruck4;

	private GameObject newtruck5;

	private static GameObject fbShareButton;

	private GameObject fiveUnlock;

	private GameObject sevenUnlock;

	private GameObject eightUnlock;

	private GameObject nineUnlock;

	private float xval;

	private float xdashval;

	private float ydashval;

	private float zval;

	public bool cameFromTruckSel;

	public static bool cameFromLevelCompeter;

	public static selectedBikeData mee;

	private RaycastHit hit = default(RaycastHit);

	private Ray ray = default(Ray);

	private void Start()
	{
		newtruck1 = GameObject.Find("truck1");
		newtruck2 = GameObject.Find("truck2");
		newtruck3 = GameObject.Find("truck3");
		newtruck4 = GameObject.Find("truck4");
		newtruck5 = GameObject.Find("truck5");
		// Assigned in Start, so mee stays null for any caller that runs before this object has
		// started.
		mee = this;
		fiveUnlock = GameObject.Find("5Unlock");
		sevenUnlock = GameObject.Find("7Unlock");
		eightUnlock = GameObject.Find("8Unlock");
		nineUnlock = GameObject.Find("9Unlock");
		if (PlayerPrefs.GetString(GameEnums.Truck2unlocked) == "true")
		{
		}
		checkBikesLockStatus();
	}

	private void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth / buttonheight;
	}

	private void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval = buttonwidth * minscreen / pageres;
	}

	private void ydashfun(float minscreen, float xdashval)
	{
		ydashval = minscreen / xdashval;
	}

	private void zfun()
	{
		zval = xval * ydashval;
	}

	/// <summary>
	/// zval always works out to pageres / buttonheight. Width 200, height 100, pageres 1000 and
	/// minscreen 500 give xval 2, xdashval 100, ydashval 5 and zval 10.
	/// </summary>
	private void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		// The order matters: ydashfun reads the xdashval just set, and zfun reads xval and
		// ydashval.
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			movementcontrol(Input.mousePosition);
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// The ray is capped at 100 units, and cameFromTruckSel is set for any hit, truck or
			// not.
			if (Physics.Raycast(ray, out hit, 100f))
			{
				print(hit.transform.name);
				cameFromTruckSel = true;
				if (hit.transform.name == "truck1")
				{
					selectedbike = "truck1";
					print(selectedbike + "got selected");
					print(".........................1");
					goToOtherLevel();
				}
				// Either of two collider names on the second truck selects it, with no unlock
				// check.
				if (hit.transform.name == "truck2Collider" || hit.transform.name == "new_truck2_back2")
				{
					selectedbike = "truck2";
					goToOtherLevel();
					print(".........................");
				}
				// The comparisons are strict, so truck3 needs at least 4 unlocked levels, truck4
				// at least 6 and truck5 at least 8. These are the same thresholds
				// checkBikesLockStatus uses to hide the locks.
				if (hit.transform.name == "truck3Col" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) > 3)
				{
					selectedbike = "truck3";
					goToOtherLevel();
				}
				if (hit.transform.name == "truck4" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) > 5)
				{
					selectedbike = "truck4";
					goToOtherLevel();
				}
				if (hit.transform.name == "truck5" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) > 7)
				{
					print("selected truck5");
					selectedbike = "truck5";
					goToOtherLevel();
				}
			}
		}
		// These tweens are started on every frame. The truck at clickCount's index (0 for truck1
		// up to 4 for truck5) rises to y 18.1 and the rest drop to -15 over two seconds. Values
		// outside 0 to 4 move nothing.
		if (SelectCar.clickCount == 0)
		{
			iTween.MoveTo(newtruck2, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck3, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck4, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck5, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck1, iTween.Hash("y", 18.1f, "time", 2));
			print("hi ...............1");
		}
		if (SelectCar.clickCount == 1)
		{
			iTween.MoveTo(newtruck1, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck3, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck4, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck5, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck2, iTween.Hash("y", 18.1, "time", 2));
		}
		if (SelectCar.clickCount == 2)
		{
			iTween.MoveTo(newtruck1, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck2, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck4, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck5, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck3, iTween.Hash("y", 18.1, "time", 2));
		}
		if (SelectCar.clickCount == 3)
		{
			iTween.MoveTo(newtruck1, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck2, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck3, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck5, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck4, iTween.Hash("y", 18.1, "time", 2));
		}
		if (SelectCar.clickCount == 4)
		{
			iTween.MoveTo(newtruck1, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck2, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck3, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck4, iTween.Hash("y", -15, "time", 2));
			iTween.MoveTo(newtruck5, iTween.Hash("y", 18.1, "time", 2));
		}
	}

	private void movementcontrol(Vector2 position)
	{
	}

	private System.Collections.IEnumerator waitforgpclicked()
	{
		// After two seconds, stores the string "true" for truck2, which Start and
		// checkBikesLockStatus compare against, then hides the share button.
		yield return new WaitForSeconds(2f);
		PlayerPrefs.SetString(GameEnums.Truck2unlocked, "true");
		fbShareButton.gameObject.SetActive(value: false);
	}

	private void goToOtherLevel()
	{
		// Arriving from the completion screen jumps straight to the scene named LEVEL plus the
		// next number and clears this class's own flag. Otherwise it goes through the Loading
		// scene with newSelectLevel as the target.
		if (Levelcomplete.cameFromLevelCompeter)
		{
			Application.LoadLevel("LEVEL" + Levelcomplete.nextlevel);
			cameFromLevelCompeter = false;
		}
		else
		{
			Loading.levelName = "newSelectLevel";
			Application.LoadLevel("Loading");
		}
	}

	public void checkBikesLockStatus()
	{
		// Caches the share button in a static field that unlockShareBike depends on, so that
		// method needs this one to have run first.
		fbShareButton = GameObject.Find("fbshare");
		GameObject lock3 = GameObject.Find("lock3");
		GameObject lock4 = GameObject.Find("lock4");
		GameObject lock5 = GameObject.Find("lock5");
		// Each lock icon is one twelfth of the screen width wide and one tenth tall.
		lock3.guiTexture.pixelInset = new Rect(0f, 0f, Screen.width / 12, Screen.width / 10);
		lock4.guiTexture.pixelInset = new Rect(0f, 0f, Screen.width / 12, Screen.width / 10);
		lock5.guiTexture.pixelInset = new Rect(0f, 0f, Screen.width / 12, Screen.width / 10);
		if (PlayerPrefs.GetString(GameEnums.Truck2unlocked) == "true")
		{
			fbShareButton.SetActive(value: false);
		}
		// The activeInHierarchy check only deactivates a lock that is still showing.
		if (PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) > 3 && lock3.activeInHierarchy)
		{
			lock3.SetActive(value: false);
		}
		if (PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) > 5 && lock4.activeInHierarchy)
		{
			lock4.SetActive(value: false);
		}
		if (PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) > 7 && lock5.activeInHierarchy)
		{
			lock5.SetActive(value: false);
		}
		print("Status" + GameEnums.Truck2unlocked + GameEnums.Truck3unlocked + GameEnums.Truck3unlocked + GameEnums.Truck4unlocked);
	}

	public static void unlockShareBike()
	{
		fbShareButton.SetActive(value: false);
	}
}
