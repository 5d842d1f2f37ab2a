/*
 * Drives the gameplay camera and the on-screen countdown. Start spawns the chosen truck prefab at
 * the Playerpos marker, hides the full-screen driver overlay and starts the timer, while a
 * coroutine keeps look smoothing low for two seconds and then shows and later hides the help
 * popup. Each FixedUpdate copies the view mode and driver pose from statics on JControlledCar and
 * places the camera to match; Cam and SmoothLookAt share the height, distance and smooth1 fields.
 * OnGUI draws the time left since the startTime that ResetTimer sets, and stores it in public
 * static fields other classes can read.
 */
using UnityEngine;
using System.Collections;
using System;

public class newsmoothfollow : MonoBehaviour
{
    public static int totalLoadCount;
    public Transform Player1;
    public Vector3 relCameraPos;
    private float relCameraPosMag;
    private Vector3 newPos;

    /// <summary>
    /// Cam reads distance and height, and view modes 3 and 4 rewrite them on every step, so the
    /// values 21 and 18 hold only until one of those modes runs.
    /// </summary>
    private float distance = 21.0f;
    private float height = 18.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    /// <summary>
    /// Sets how fast SmoothLookAt turns on each step. The wait coroutine holds it at 2 for its
    /// first seconds and then sets it to 6.
    /// </summary>
    public float smooth1 = 6.0f;
    int camviewvalue;
    public Vector3 camview1;
    Vector3 driverposition;
    Quaternion driverot;
    GUIStyle myStyle = new GUIStyle();
    GUITexture drivertex;

    public static bool isnotReset = true;
    GameObject truck;
    public static string selectedtruck;
    GameObject playerpos;
	
	public string[] loads;

	float xval;
	float xdashval;
	float ydashval;
	float zval;
	GameObject camview1obj;
    public static float startTime;
    public static float restSeconds;
    public static int roundedRestSeconds;
    public static int displaySeconds;
    public static int displayMinutes;

    int countDownSeconds;
    string text;
    public Font myGameFont;
    public GUIStyle myGUIStyle;
	
	Font myFont;
	void Awake(){
		print("asdflkajsf;kla"+JControlledCar.currentlevel);
	}
	void Start () {

		camview1obj = GameObject.Find("camview1");
		StartCoroutine(wait(2.0f));

		ResetTimer();
	
		// The driver overlay covers the whole screen through its pixel inset and stays hidden
		// until FixedUpdate enters view mode 2.
		drivertex = GameObject.Find("driver").guiTexture;
		drivertex.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

		drivertex.gameObject.SetActive(false);

        playerpos = GameObject.Find("Playerpos");

        selectedtruck = selectedBikeData.selectedbike;
        if(selectedtruck == null)
        {
            selectedtruck = "truck1";
            print(":::::::::::::NSR:::"+JControlledCar.currentlevel);
        }
        if(JControlledCar.currentlevel == 1)
        {
            selectedtruck = "truck1";
            selectedtruck = selectedBikeData.selectedbike;
        }
		if(JControlledCar.currentlevel == 2)
		{
			selectedtruck = "truck1";
		}
		if(JControlledCar.currentlevel == 3)
		{
			selectedtruck = "truck1";
		}
		if(JControlledCar.currentlevel == 4)
		{
			selectedtruck = "truck3";
		}
		if(JControlledCar.currentlevel == 5)
		{
			selectedtruck = "truck3";
		}
		if(JControlledCar.currentlevel == 6)
		{
			selectedtruck = "truck4";
		}
		if(JControlledCar.currentlevel == 7)
		{
			selectedtruck = "truck4";
		}
		if(JControlledCar.currentlevel == 8)
		{
			selectedtruck = "truck5";
		}
		if(JControlledCar.currentlevel == 9)
		{
			selectedtruck = "truck5";
		}
		if(JControlledCar.currentlevel == 10)
		{
			selectedtruck = "truck5";
		}
		if(JControlledCar.currentlevel == 11)
		{
			selectedtruck = "truck5";
		}
		if(JControlledCar.currentlevel == 12)
		{
			print("<<<<<<<<<<<<<<<<<<<<<<<<<<<");
			selectedtruck = "truck5";
		}

        // Whatever the level branches above picked, the name is read again from
        // selectedBikeData.selectedbike, so the spawned prefab is the one that field names.
        selectedtruck = selectedBikeData.selectedbike;
        truck = Instantiate(Resources.Load(selectedtruck)) as GameObject;

		truck.transform.position = playerpos.transform.position;
		truck.transform.rotation = playerpos.transform.rotation;
    
		// The camera target is found by the name "truck" and not taken from the instance just
		// created. Unity names a clone after its prefab with "(Clone)" added, so this finds an
		// object named exactly "truck".
		Player1 = GameObject.Find("truck").transform;

        myFont = Resources.Load("ALLSTAR4_2") as Font;

        IntegerAdsManager.Instance.ShowAd(GameState.GAME_PLAY);
	}
	
	/// <summary>
	/// Starts with Start and runs beside it. It halves and more the look smoothing during the
	/// opening seconds, then raises it to 6 and, only when JControlledCar.HelpPop is set, fades the
	/// popup in and schedules its fade-out.
	/// </summary>
	IEnumerator wait(float sec){
		smooth1 = 2;
		yield return new WaitForSeconds(sec);
		smooth1 = 6;

		if(JControlledCar.HelpPop){
			iTween.FadeTo(JControlledCar.HelpPop.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", .2, "easetype", "easeincubic"));
			StartCoroutine(waitToRemoveHelp());
		}
	}
	
	/// <summary>
	/// Five seconds after it starts, fades the same popup back to zero alpha with the same
	/// one-second fade and 0.2 s delay.
	/// </summary>
	IEnumerator waitToRemoveHelp(){
		yield return new WaitForSeconds(5.0f);
		iTween.FadeTo(JControlledCar.HelpPop.gameObject, iTween.Hash("alpha", 0, "time", 1, "delay", .2, "easetype", "easeincubic"));
	}
	
	void FixedUpdate () {

		// Mode 1 glides to the camview1 marker, 2 sits at the driver position, and 3 and 4 chase
		// the truck at different heights and distances. Any other value leaves the camera where it
		// is.
		camviewvalue = JControlledCar.camview;
		driverposition = JControlledCar.drivepos;
		driverot = JControlledCar.driverrotation;

		if(camviewvalue == 1){
			// Covers 2*deltaTime of the remaining gap on each step, for example 4% at a 0.02 s
			// fixed step, and leaves the rotation as it is.
			transform.position = Vector3.Lerp(transform.position, camview1obj.transform.position, 2 * Time.deltaTime);
			drivertex.gameObject.SetActive(false);
		}
		else if(camviewvalue ==2){
			// Cam runs here only for the rotation its LookAt gives. Its position is then replaced
			// by the driver position, so the camera sits at the seat and keeps that rotation.
			Cam();
			drivertex.gameObject.SetActive(true);
			camview1=driverposition;
			transform.position = driverposition;
			camera.fieldOfView = 60.0f;
		}
		else if(camviewvalue ==3){
			Cam();
			// Height and distance change after Cam has already used them, so a switch between
			// modes 3 and 4 takes effect on the next step.
			height = 23.0f;
			distance = 25.0f;
			SmoothLookAt();
			drivertex.gameObject.SetActive(false);
		}
		else if(camviewvalue ==4){
			Cam();
			height = 20.0f;
			distance = 20.0f;
			SmoothLookAt();
			drivertex.gameObject.SetActive(false);
		}


        
        // Builds five candidates from the relCameraPos offset down to the point relCameraPosMag
        // units straight above the truck. ViewingPosCheck returns true for every point, so the
        // loop stops at the first one and newPos becomes LookAt.
        Vector3 LookAt = Player1.position + relCameraPos;
        Vector3 LookAtZero = Player1.position + Vector3.up * relCameraPosMag;

        Vector3[] targetPositions = new Vector3[5];

        targetPositions[0] = LookAt;
        targetPositions[1] = Vector3.Lerp(LookAt, LookAtZero, 0.25f);
        targetPositions[2] = Vector3.Lerp(LookAt, LookAtZero, 0.5f);
        targetPositions[3] = Vector3.Lerp(LookAt, LookAtZero, 0.75f);
        targetPositions[4] = LookAtZero;

        for (int i = 0; i < targetPositions.Length; i++)
        {
            if (ViewingPosCheck(targetPositions[i])) break;
        }
        
	}
	bool ViewingPosCheck(Vector3 checkPos)
    {
        newPos = checkPos;
		return true;
        
    }
	
	//Calculate the X value
	void xfun(float buttonwidth, float buttonheight){
		xval=buttonwidth/buttonheight;
	}
	
	//Calculate the X prime value
	void xdashfun(float buttonwidth, float pageres, float minscreen){
		xdashval=(buttonwidth*minscreen)/pageres;
	}
	
	//Calculate the Y prime value
	void ydashfun(float minscreen, float xdashval){
		ydashval=minscreen/xdashval;
	}
	
	//Calculate the Z value
	void zfun(){
		zval=xval*ydashval;
	}
	
	//Call the X,X',Y' and Z functions for multiple calculations.
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen){
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}
	
	void SmoothLookAt () {
		// Aims at a point 10 units along world z from the truck rather than at the truck itself.
		// It blends from the rotation Cam just set by smooth1*deltaTime, for example 12% of the
		// remaining turn with smooth1 at 6 and a 0.02 s step.
		Vector3 relativePos = new Vector3(Player1.position.x, Player1.position.y, Player1.position.z + 10) - transform.position;
        Quaternion rotation = Quaternion.LookRotation(relativePos, Vector3.up);
        transform.rotation = Quaternion.Lerp(transform.rotation, rotation, smooth1 * Time.deltaTime);
    }
    void OnGUI()
    {
        myGUIStyle.font = myGameFont;
        myGUIStyle.normal.textColor = Color.white;
        myStyle.font = myFont;
        myStyle.normal.textColor = Color.white;
        // Integer division ties the text size to screen width, so a 1920-pixel screen gives 48.
        myStyle.fontSize = Screen.width /40;
        if (JControlledCar.started)
        {
            float t = Time.time - startTime;

            // Time left counts down from countDownSeconds. For example, 59.6 s left rounds up to
            // 60 and is drawn as 01:00.
            restSeconds = (countDownSeconds) - t;

            if (restSeconds == 60)
            {
                print("One Minute Left");
            }

            roundedRestSeconds = Mathf.CeilToInt(restSeconds);
            // Math.Abs drops the sign once time runs out. At -75, -75 % 60 is -15 and -75 / 60 is
            // -1, so the label reads 01:15.
            displaySeconds = Math.Abs(roundedRestSeconds % 60);
            displayMinutes = Math.Abs(roundedRestSeconds / 60);

            text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
            GUI.Label(new Rect(Screen.width / 5.5f, Screen.height / 20, Screen.width / 3, Screen.height / 3), text, myStyle);
        }
    }
    /// <summary>
    /// Static, so it can restart the countdown without an instance. OnGUI measures elapsed time
    /// from this moment.
    /// </summary>
    public static void ResetTimer()
    {
        startTime = Time.time;
    }
    void Cam()
    {
        if (!Player1)
            return;
        
        // The target yaw is 175 degrees off the truck's yaw. Subtracting that direction below
        // therefore puts the camera on the side the truck's forward axis points to, 5 degrees off
        // the axis, and LookAt then turns it back toward the truck.
        float wantedRotationAngle = Player1.eulerAngles.y-175;
        float wantedHeight = Player1.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Each step closes rotationDamping*deltaTime of the angle gap and heightDamping*deltaTime
        // of the height gap. At a 0.02 s step that is 6% and 4%. LerpAngle takes the shorter way
        // around 360.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        transform.position = Player1.position;
        transform.position -= currentRotation * Vector3.forward * distance;
		// Small world-axis nudges: 0.09 toward -x, 0.4 below the damped height, and 1 toward +z.
		transform.position = new Vector3(transform.position.x - 0.09f, currentHeight - 0.4f, transform.position.z + 1);

        // Always look at the target
        transform.LookAt(Player1);
    }
}
