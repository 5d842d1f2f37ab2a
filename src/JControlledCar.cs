/*
 * Drives the player's truck from touch input and runs the level flow around it. Awake finds and
 * sizes the GUI textures and sets up per-level arrows, lights and help screens from the number in
 * the scene name. FixedUpdate turns the pedal, steering and gear flags read from other scripts
 * into motor calls each physics step, and holds the car kinematic until the start button is
 * pressed. Entering triggers checks the load cubes and schedules the start button, while
 * collisions fail or complete the level. Several statics are shared with other scripts, and mee
 * points to the latest instance.
 */
using UnityEngine;
using System.Collections;
/// A normal car with a special user interface ///
public class JControlledCar : JCar {
	private bool isaccelarate;
	private bool isbrake;
	private float steeringangle ;
	private bool isreverse;
	static public bool levelfail=false;
	private bool levelcomplete;
	private string Gearvalue;
	/// <summary>
	/// Camera mode shared with other scripts: 1 after Awake, 3 after the start button, then cycled
	/// by the camera button in OnGUI.
	/// </summary>
	static public int camview;
	private bool ispark;
	private GameObject driver;
	static public Vector3 drivepos;
	static public Quaternion driverrotation;
	/// <summary>
	/// Negated copy of newsmoothfollow's rounded seconds, refreshed every physics step.
	/// </summary>
	static public float timeseconds;
	
	/// <summary>
	/// Number parsed from the scene name in Awake; all per-level choices below test it.
	/// </summary>
	static public int currentlevel;
	private string levelname;
	private GUITexture pausebg;
	public GameObject tryAgainBg;
	static public bool gamepause;
	public GUIStyle pauseStyle;
	public GUITexture pausesymbol;
	public Texture2D camsymbol;
	public Texture2D startBtn;
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;
	/// <summary>
	/// True while the try-again page is up; while it is true, the pause button does nothing.
	/// </summary>
	public static bool isTryagainShowing;

	private GameObject MyLights;
	private GameObject showArr;
	private GameObject showArr2;
	private GameObject showArr3;
	public static GameObject HelpPop;
	
	private bool obsOnTruck;
	/// <summary>
	/// True once the start button may be pressed; while true, FixedUpdate keeps the body kinematic.
	/// </summary>
	private bool showStart;
	/// <summary>
	/// True from pressing start until LevelFail; OnGUI draws the camera button only while it is
	/// set.
	/// </summary>
	public static bool disableLoadDrag;
	public static JControlledCar mee;
	private int tempCount;
	private bool cube1Hit;
	private bool cube2Hit;
	private bool cube3Hit;
	public static float totalScoreNsr;
	public static bool started;
	private GUITexture start;	
	private GUITexture instructions;
	private GUITexture timerBgg;
	/// <summary>
	/// When true, FixedUpdate picks gears itself using the two RPM thresholds below; the g key
	/// toggles it.
	/// </summary>
	public bool automatic = true;
	
	public float shiftDownRPM = 1500.0f;
	public float shiftUpRPM = 2700.0f;
	
	public Font myGameFont;
	
	public GUIStyle myGUIStyle;
	
	private GUIStyle startBtnStyle; 
	private Texture2D startBtnTex; 
	private Vector3 pausePos = new Vector3(0.21f,0.30f,1f);
	void Awake()
	{
		mee = this;
		isTryagainShowing = false;
		camview=1;
		pausesymbol=GameObject.Find ("pause").guiTexture;
		// Each texture is sized to the share of screen width it would have on a 1280-wide layout,
		// keeping its aspect ratio; see buttoncalculations.
		buttoncalculations(pausesymbol.gameObject.guiTexture.pixelInset.width,pausesymbol.gameObject.guiTexture.pixelInset.height,1280,480);
		pausesymbol.pixelInset=new Rect (0,0,Screen.width/ydashval,Screen.width/zval);
		
		pausebg=GameObject.Find("pausescreen").guiTexture;
		buttoncalculations(pausebg.gameObject.guiTexture.pixelInset.width,pausebg.gameObject.guiTexture.pixelInset.height,1280,480);
		pausebg.pixelInset=new Rect(20,35,Screen.width / ydashval,Screen.width / zval);	
		pausebg.gameObject.SetActive(false);
		
		tryAgainBg = GameObject.Find("tryagainPageNew").gameObject;
		tryAgainBg.gameObject.SetActive(false);
		isTryagainShowing = false;
		
		ispark = false;
		
		disableLoadDrag = false;
		levelname=Application.loadedLevelName;
		// Characters from index 5 on must form an integer, or int.Parse throws.
		string levelnamesub=levelname.Substring(5);
		currentlevel=int.Parse(levelnamesub);
		
		// truck arrow.......
		showArr=GameObject.Find("arw01ToBeHide");
		// Only levels 4 and 10 look up the second and third arrows, which triggers 8 and 9 show
		// later; on other levels showArr2 and showArr3 stay null.
		if (currentlevel == 4 || currentlevel == 10) {
			showArr2 = GameObject.Find("arw01ToBeHide2");
			showArr3 = GameObject.Find("arw01ToBeHide3");
		}
		// On these levels the first arrow starts hidden until trigger7 is entered.
		if (currentlevel == 8 || currentlevel == 4 || currentlevel == 2) {
			showArr.gameObject.SetActive(false);
		}
		if (currentlevel == 4 || currentlevel == 10) {
			showArr3.gameObject.SetActive(false);
			showArr2.gameObject.SetActive(false);
		}
		// truck arrow.......
		MyLights = GameObject.Find("TruckLights");
		// Truck lights are on only for these levels and off for all others.
		if(currentlevel == 2 || currentlevel == 4 || currentlevel ==6 || currentlevel ==12 || currentlevel == 8 || currentlevel == 10)
		{
			MyLights.gameObject.SetActive(true);
		}else{
			MyLights.gameObject.SetActive(false);
		}
		//if level is 1
		if(currentlevel==1)
		{
			HelpPop=GameObject.Find("helpPop");
			HelpPop.guiTexture.pixelInset=new Rect(0,0,Screen.width/2.5f,Screen.width/3.5f);
		}
		
		startBtnTex=Resources.Load("startBtn") as Texture2D;
		timerBgg=GameObject.Find("timerBG").guiTexture;
		print ("this is 2222222.............");
		
		if (currentlevel == 1)
		{
			instructions=GameObject.Find("instructionsPG").guiTexture;
			instructions.gameObject.SetActive(false);
			buttoncalculations(instructions.gameObject.guiTexture.pixelInset.width,instructions.gameObject.guiTexture.pixelInset.height,1280,480);
			instructions.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		}
		start=GameObject.Find("start").guiTexture;
		start.gameObject.SetActive(false);
		buttoncalculations(start.gameObject.guiTexture.pixelInset.width,start.gameObject.guiTexture.pixelInset.height,1280,480);
		start.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		buttoncalculations(timerBgg.gameObject.guiTexture.pixelInset.width,timerBgg.gameObject.guiTexture.pixelInset.height,1280,480);
		timerBgg.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		timerBgg.gameObject.SetActive(false);
	}
	void xfun(float buttonwidth, float buttonheight)
	{
		xval=(buttonwidth/buttonheight);
	}
	void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval=(buttonwidth*minscreen/pageres);
	}
	void ydashfun(float minscreen, float xdashval)
	{
		ydashval=(minscreen/xdashval);
	}
	void zfun()
	{
		zval=(xval*ydashval);
	}
	/// <summary>
	/// Sets ydashval and zval so that Screen.width/ydashval and Screen.width/zval give the width
	/// and height. minscreen cancels out, leaving ydashval = pageres/width and zval =
	/// pageres/height. For example, a 256x128 inset with 1280 and 480 gives xval 2, xdashval 96,
	/// ydashval 5 and zval 10, so on a 1920-wide screen it becomes 384x192. The steps must run in
	/// this order because each reads the field set by the one before.
	/// </summary>
	private void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}
	
	void Update(){

		if (Input.GetKeyDown ("page up")) {
			ShiftUp();
		}
		
		if (Input.GetKeyDown ("page down")) {
			ShiftDown();
		}
		
		if (Input.GetKeyDown ("g")) {
			automatic = !automatic;
		}
		
		if (Input.GetKeyDown ("t")) {
			// Cycles the drive Front to All to Back to Front.
			switch (wheelDrive) {
			case JWheelType.Front: wheelDrive=JWheelType.All; break;
			case JWheelType.Back: wheelDrive=JWheelType.Front; break;
			case JWheelType.All: wheelDrive=JWheelType.Back; break;
			}
			// Zeroes every wheel's motor and brake torque so that a wheel no longer driven keeps
			// no leftover torque.
			foreach (JCar.WheelData wheel in wheels) {
				WheelCollider w = wheel.col;
				w.motorTorque=0;
				w.brakeTorque=0;
			}
		}
		// Publishes the driver seat position and the car's own rotation each frame through static
		// fields; the seat object is looked up by name every frame.
		driver = GameObject.Find("Driverposition");
		drivepos = driver.transform.position;
		driverrotation = transform.rotation;

		// Taps are tested here against the pause and start buttons.
		if (Input.GetMouseButtonDown(0)){
			MovementControl(Input.mousePosition);	
		}
	}
	
	void FixedUpdate () {
		isaccelarate = multitouch.accelG;
		isbrake = multitouch.deAccelG;
		steeringangle = steering.angle;
		isreverse = swipe1.swipegear;
		
		ispark = swipe1.park;
		
		timeseconds=-newsmoothfollow.roundedRestSeconds;
		float steer = 0;
		float accel = 0;
		// Forward throttle gives accel -4 and reverse gives 3.5, both with drag 0.7; braking
		// raises drag to 5.
		if (isaccelarate) {
			if(isreverse)
			{
				accel = 3.5f;
				rigidbody.drag=0.7f;
			}
			else
			{
				rigidbody.drag=0.7f;
				accel=-4.0f;
			}
		}
		else if (isbrake) {
			if(accel>=0)
			{
				float individualbrake=(accel)/4;
				accel=accel-individualbrake;
				rigidbody.drag=5.0f;
			}
		}
		// The wheel angle is clamped to ±100 and divided by 95 with its sign flipped, so 95 gives
		// -1 and -100 gives about 1.05.
		steer = -(Mathf.Clamp(steeringangle, -100, 100)/95.0f);
	    
		// In automatic mode, a negative accel in gear 1 drops to gear 0 and a positive accel in
		// gear 0 goes to gear 1. Otherwise, RPM above shiftUpRPM with positive accel shifts up,
		// and RPM below shiftDownRPM above gear 1 shifts down. At most one shift happens per step.
		if (automatic && CurrentGear==1 && accel<0) ShiftDown();
		else if (automatic && CurrentGear==0 && accel>0) ShiftUp();
		else if (automatic && MotorRPM>shiftUpRPM && accel>0) ShiftUp();
		else if (automatic && MotorRPM<shiftDownRPM && CurrentGear>1) ShiftDown();
		
		// In gear 0 the sign of accel is flipped before it reaches HandleMotor, so -4 becomes 4.
		if(automatic && CurrentGear==0)accel=-accel;
		
		HandleMotor(steer,accel);
		
		// Holds the body still while the start button is offered; callstart releases it.
		if (showStart)
		{
			rigidbody.isKinematic = true;
			
		}
	}
	/// <summary>
	/// Touching anything named or tagged obstacle fails the level; reaching Destination loads the
	/// completion scene, or the win scene on level 12.
	/// </summary>
	void OnCollisionEnter(Collision col){
		if (col.gameObject.name == "obstacle" || col.gameObject.tag == "obstacle")
		{
			LevelFail();
		}
		if (col.gameObject.name == "Destination" && currentlevel!=12){
			levelcomplete=true;
			Application.LoadLevel("NewLevelcomplete");
		}
		else if (col.gameObject.name == "Destination" && currentlevel==12){
			Application.LoadLevel("NewGameWin");
		}
	}
	/// <summary>
	/// Shows the try-again page, hides the touch controls and turns off the camera button. After
	/// 0.1 s of game time it shows an ad and freezes time. The freeze must come last, because
	/// Invoke runs on scaled time and would not fire once timeScale is 0.
	/// </summary>
	public void LevelFail()
	{
		levelfail = true;
		
		disableLoadDrag = false;
		
		tryAgainBg.gameObject.SetActive(true);
		isTryagainShowing = true;
		
		multitouch.controls.SetActive(false);
		
		print("this is showing level fail popup 33333333333");
		Invoke("levelfailAdd",0.1f);
		print("this is showing level fail popup 4444444");
	}
	void levelfailAdd()
	{
		print("add appears hear level fail 55555555");
		IntegerAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
		Time.timeScale = 0;
	}
	/// <summary>
	/// Cube triggers set their flags before checkLoads runs, so the cube just entered already
	/// counts. Any trigger entered before start re-runs checkLoads.
	/// </summary>
	void OnTriggerEnter(Collider colInfo)
	{
		if(colInfo.gameObject.name == "Cube1")
		{
			cube1Hit = true;
			print ("tempCount"+tempCount);
		}
		if(colInfo.gameObject.name == "Cube2")
		{
			cube2Hit = true;
			print ("tempCount"+tempCount);
		}
		if(colInfo.gameObject.name == "Cube3")
		{
			cube3Hit = true;
			print ("tempCount"+tempCount);
		}
		if(started == false)
		{
			checkLoads();
			print("this is juct check once333333333333333333");
		}
		if(colInfo.gameObject.name == "trigger7")
		{
			showArr.gameObject.SetActive(true);
		}
		if(colInfo.gameObject.name == "trigger8")
		{
			showArr2.gameObject.SetActive(true);
		}
		if(colInfo.gameObject.name == "trigger9")
		{
			showArr3.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Each cube still in the scene requires all earlier cubes to have been touched, so with Cube1
	/// to Cube3 present only touching all three passes every check. The call at the top and every
	/// passing check each start another watiforstart coroutine, and each of these shows the start
	/// button after three seconds; any failed check clears showStart and stops them all.
	/// </summary>
	void checkLoads()
	{
		StartCoroutine(watiforstart());
		
		if(GameObject.Find("Cube1") != null )
		{
			if(cube1Hit)
			{
				
				StartCoroutine(watiforstart());
				print("Cube1 is touch");
			}else{
				showStart = false ;
				StopAllCoroutines();
				print("Cube1 is not touch");
			}
		}
		
		if(GameObject.Find("Cube2") != null)
		{
			print("Cube2 Exists");
			if(cube1Hit && cube2Hit)
			{
				
				StartCoroutine(watiforstart());
				print("Cube2 is touch");
			}else{
				showStart = false ;
				StopAllCoroutines();
				print("Cube2 is not touch");
			}
		}
		if(GameObject.Find("Cube3") != null)
		{
			print("Cube3 Exists");
			if(cube1Hit && cube2Hit && cube3Hit)
			{
				
				StartCoroutine(watiforstart());
				print("Cube3 is touch");
			}else
			{
				showStart = false ;
				StopAllCoroutines();
				print("Cube3 is not touch");
			}
		}
	}
	/// <summary>
	/// Hides the start option, then after three seconds of game time sets showStart and shows the
	/// start button, plus the instructions page on level 1.
	/// </summary>
	IEnumerator watiforstart()
	{
		showStart = false ;
		
		yield return new WaitForSeconds(3.0f);
		showStart = true ;
		start.gameObject.SetActive(true);
		
		if(currentlevel == 1)
		{
			instructions.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// A pause tap stops time and mutes audio. A start tap counts only while the button is offered
	/// and visible and the try-again page is hidden.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		if (pausesymbol.GetScreenRect().Contains(position) && !isTryagainShowing) 
		{
			pausebg.gameObject.SetActive(true);
			Time.timeScale = 0;
			if(AudioListener.volume !=0)
			{
				AudioListener.volume = 0;
			}
		}
		
		if (start.GetScreenRect().Contains(position) && showStart && start.gameObject.activeInHierarchy && !tryAgainBg.gameObject.activeInHierarchy) 
		{
			// Dims the button and brings it back; callstart runs 0.4 s later, once the flash has
			// finished.
			iTween.FadeTo(start.gameObject,iTween.Hash("alpha",0.1,"time",0.05f));
			iTween.FadeTo(start.gameObject,iTween.Hash("alpha",1,"time",0.1f,"delay",0.2f));
			
			Invoke("callstart",0.4f);

		}
	}
	/// <summary>
	/// Begins the run: stops any watiforstart still waiting, enables the controls, releases the
	/// body, enables the camera button, switches camview to 3, tells moveCarNow to start and resets
	/// the timer.
	/// </summary>
	void callstart()
	{
		StopAllCoroutines();
		multitouch.controls.SetActive(true);
		rigidbody.isKinematic = false;
		disableLoadDrag = true;
		showStart = false;

		started = true;
		camview = 3;
		moveCarNow.startnow1 = true;
		print("this is ............");
		newsmoothfollow.ResetTimer();

		start.gameObject.SetActive(false);
		timerBgg.gameObject.SetActive(true);
		
		if(currentlevel == 1)
		{
			instructions.gameObject.SetActive(false);
		}
	}
	
	IEnumerator wait(float sec)
	{
		yield return new WaitForSeconds(sec);
	}
	
	/// <summary>
	/// Each press of the camera button moves camview up by one until 4, then back to 2, so from 3
	/// it goes 4, 2, 3.
	/// </summary>
	void OnGUI(){
		GUIStyle emptyStyle = new GUIStyle();
		emptyStyle.padding = new RectOffset(0,0,0,0);
		
		myGUIStyle.font=myGameFont;
		if(disableLoadDrag && GUI.Button(new Rect(Screen.width / 90, Screen.height / 50, Screen.width/9.75f, Screen.height/12f), camsymbol,emptyStyle)){
			if(camview<4){
				camview++;
			}else{
				camview=2;
			}
		}
	}
}
