/*
 * Sets up the main menu scene: every menu graphic is resized to the current screen from its design
 * size, then slid or faded into place by staggered iTween animations, and missing saved-progress
 * keys get default values. Start sizes each graphic by calling buttoncalculations, which fills the
 * shared fields xval, xdashval, ydashval and zval, and the next line reads them, so that call and
 * its use must stay paired. Update watches for a new press and hands its position to
 * MovementControl, which tests each button's screen rectangle and loads a scene or opens the store
 * page.
 */
using UnityEngine;
using System.Collections;

public class menu : MonoBehaviour {
	
	private GUITexture menuBg;
	private GUITexture title;
	private GUITexture playBtn;
	private GUITexture settingsBtn;
	private GUITexture rateUsBtn;
	private GUITexture lBoard;
	private GUITexture achivements;
	private GUITexture parking;
	private GUITexture dlogo;
	private GUITexture help;
	private GUITexture notSignedIn;
	public Texture2D GsignedIn;
	private GUITexture moregames;
	private bool mgamesclicked=false;
	private bool rateUsclicked = false;
	
	
	
	
	/// <summary>
	/// Target positions for the entrance tweens, in viewport units where 0,0 is the bottom-left
	/// corner and 1,1 the top-right; only x and y are handed to iTween.MoveTo, so the z values have
	/// no effect there.
	/// </summary>
	private Vector3 _titlePos = new Vector3(0.12f,.639f,1);
	private Vector3 _achivementsPos = new Vector3(0.014f,0.027f,1);
	private Vector3 _lBoardsPos = new Vector3(0.27f,0.03f,1);
	private Vector3 _googlePos = new Vector3(.08f,0.03f,1);
	private Vector3 _playPos = new Vector3(.786f,0.445f,2);
	private Vector3 _settingsPos = new Vector3(0.69f,0.33f,0);
	private Vector3 _rateUsPos = new Vector3(0.01f,0.86f,1);
	private Vector3 _helpPos = new Vector3(0.693f,0.06f,1);
	private Vector3 _noadPos = new Vector3(-0.1f,0.83f,1);
	private Vector3 _parkPos = new Vector3(0.145875f,0.7f,1);
	private Vector3 _dlogPos = new Vector3(0.145875f,0.8f,1);
	private Vector3 _vehiclePos = new Vector3(0.15f,0.805f,1);
	private Vector3 _carTextPos = new Vector3(0.198f,0.798f,1);
	private Vector3 _threeDTextPos = new Vector3(0.78f,0.64f,1);
	private Vector3 _moreGamesPos = new Vector3(.77f,0.19f,1);
	private Vector3 _stickPos = new Vector3(.794f,0,1);
	
	private GUITexture  vehicle_gui; 
	private GUITexture  carText_gui;
	private GUITexture  threeDtext_gui; 
	private GUITexture  moreGames_gui; 
	private GUITexture  stick_gui;
	
	
	
	
	/// <summary>
	/// Scratch results of buttoncalculations, overwritten on every call; Start reads ydashval and
	/// zval straight after each call, before the next element is measured.
	/// </summary>
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;
	private float y;
	public Color selectedOverColor;
	
	public GUIStyle mgames;
	
	private GameObject tweenObject;
	
	private bool nowShowBtn;
	
	
	
	void Start () 
	{
		// Stretches the background's pixel inset to the full screen, so it covers every resolution
		// regardless of its texture size.
		menuBg = GameObject.Find("MenuBg").guiTexture;
		menuBg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		
		
		title = GameObject.Find("Title").guiTexture;
		// The inset the title has in the scene is read as its design size. Traced for a 256x128
		// inset: xval = 2, xdashval = 256*480/1280 = 96, ydashval = 480/96 = 5, zval = 10, so on
		// an 800-pixel-wide screen the title becomes 160x80 pixels, its aspect ratio unchanged.
		buttoncalculations(title.gameObject.guiTexture.pixelInset.width, title.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		title.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);
		
		
	    vehicle_gui = GameObject.Find("vehicle").guiTexture;
		buttoncalculations(vehicle_gui.gameObject.guiTexture.pixelInset.width, vehicle_gui.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		vehicle_gui.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		
	    carText_gui = GameObject.Find("carText").guiTexture;
		buttoncalculations(carText_gui.gameObject.guiTexture.pixelInset.width, carText_gui.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		carText_gui.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		threeDtext_gui = GameObject.Find("threeDText").guiTexture;
		buttoncalculations(threeDtext_gui.gameObject.guiTexture.pixelInset.width, threeDtext_gui.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		threeDtext_gui.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		
		stick_gui = GameObject.Find("stick").guiTexture;
		buttoncalculations(stick_gui.gameObject.guiTexture.pixelInset.width, stick_gui.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		stick_gui.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		playBtn = GameObject.Find("PlayBtn").guiTexture;
		buttoncalculations(playBtn.gameObject.guiTexture.pixelInset.width, playBtn.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		playBtn.pixelInset =  new Rect(0,0,Screen.width / ydashval, Screen.width / zval);
		
		settingsBtn = GameObject.Find("SettingsBtn").guiTexture;
		buttoncalculations(settingsBtn.gameObject.guiTexture.pixelInset.width, settingsBtn.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		settingsBtn.pixelInset =  new Rect(0,0,Screen.width / ydashval, Screen.width / zval);
		
		
		moregames=GameObject.Find("mgames").guiTexture;
		buttoncalculations(moregames.gameObject.guiTexture.pixelInset.width, moregames.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		moregames.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		help=GameObject.Find("help").guiTexture;
		buttoncalculations(help.gameObject.guiTexture.pixelInset.width, help.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		help.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		
		lBoard=GameObject.Find("lBoard").guiTexture;
		buttoncalculations(lBoard.gameObject.guiTexture.pixelInset.width, lBoard.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		lBoard.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		achivements=GameObject.Find("Achivements").guiTexture;
		buttoncalculations(achivements.gameObject.guiTexture.pixelInset.width, achivements.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		achivements.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		
		rateUsBtn=GameObject.Find("rateUs").guiTexture;
		buttoncalculations(rateUsBtn.gameObject.guiTexture.pixelInset.width, rateUsBtn.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		rateUsBtn.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		
		// Statics survive scene loads, so these flags on JControlledCar and Levelcomplete are
		// cleared each time the menu opens.
		JControlledCar.started = false;
		Levelcomplete.cameFromLevelCompeter=false;
		
		
		// Entrance sequence: delays run from 0 to 3.1 seconds, so the background and title appear
		// first and the buttons slide in one after another; changing a delay changes the order
		// elements arrive in.
		iTween.FadeTo(menuBg.gameObject, iTween.Hash("alpha", 1, "time", .5, "delay", 0, "easetype", "easeOutQuint"));
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1, "time", .3, "delay", .1, "easetype", "easeOutQuint"));
		// A GUITexture's drawn size is its transform scale in screen units plus its pixel inset,
		// so scaling to zero leaves the size set purely by the pixel inset computed above.
		iTween.ScaleTo(title.gameObject, iTween.Hash("x", 0, "y", 0, "time", .3, "delay", .1, "easetype", "easeOutQuint"));
		iTween.MoveTo(title.gameObject, iTween.Hash("x",_titlePos.x, "y", _titlePos.y, "time", .5, "delay", .5,"easetype", "easeOutQuint"));
		iTween.MoveTo(vehicle_gui.gameObject, iTween.Hash("x",_vehiclePos.x, "y", _vehiclePos.y, "time", .5, "delay", .8,"easetype", "easeOutQuint"));
		iTween.MoveTo(threeDtext_gui.gameObject, iTween.Hash("x",_threeDTextPos.x, "y", _threeDTextPos.y, "time", .6, "delay", 1.1,"easetype", "easeOutQuint"));
		iTween.MoveTo(stick_gui.gameObject, iTween.Hash("x",_stickPos.x, "y", _stickPos.y, "time", .4, "delay", 1.8,"easetype", "easeOutQuint"));
		iTween.MoveTo(playBtn.gameObject, iTween.Hash("x", _playPos.x, "y", _playPos.y, "time", .3, "delay", 2 ,"easetype", "easeOutQuint"));
		iTween.MoveTo(settingsBtn.gameObject, iTween.Hash("x", _settingsPos.x, "y", _settingsPos.y, "time", .3, "delay", 2.1, "easetype", "easeOutQuint"));
		iTween.MoveTo(moregames.gameObject, iTween.Hash("x", _moreGamesPos.x, "y", _moreGamesPos.y, "time", .3, "delay", 2.2, "easetype", "easeOutQuint"));
		iTween.MoveTo(help.gameObject, iTween.Hash("x", _helpPos.x, "y", _helpPos.y, "time", .3, "delay", 2.3, "easetype", "easeOutQuint"));
		iTween.MoveTo(lBoard.gameObject, iTween.Hash("x",_lBoardsPos.x, "y", _lBoardsPos.y, "time", .4, "delay", 2.5,"easetype", "easeOutQuint"));
		iTween.MoveTo(achivements.gameObject, iTween.Hash("x",_achivementsPos.x, "y", _achivementsPos.y, "time", .4, "delay", 2.9,"easetype", "easeOutQuint"));
		iTween.MoveTo(rateUsBtn.gameObject, iTween.Hash("x",_rateUsPos.x, "y", _rateUsPos.y, "time", .3, "delay", 3.1,"easetype", "easeOutQuint"));
		
		
		// Each key is written only when absent, so a returning player's saved unlocks, level count
		// and score are never overwritten; trucks 2 to 5 start locked as the string "false".
		if(!PlayerPrefs.HasKey(GameEnums.Truck2unlocked))
		{
			PlayerPrefs.SetString(GameEnums.Truck2unlocked,"false");
		
		}
		if(!PlayerPrefs.HasKey(GameEnums.Truck3unlocked))
		{
			PlayerPrefs.SetString(GameEnums.Truck3unlocked,"false");
		
		}
		if(!PlayerPrefs.HasKey(GameEnums.Truck4unlocked))
		{
			PlayerPrefs.SetString(GameEnums.Truck4unlocked,"false");
		
		}
		if(!PlayerPrefs.HasKey(GameEnums.Truck5unlocked))
		{
			PlayerPrefs.SetString(GameEnums.Truck5unlocked,"false");
		
		}
		
		
		
		// A fresh save starts with one unlocked level and a score of zero.
		if(!PlayerPrefs.HasKey(GameEnums.TotalUnlockedLevs))
		{
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs,1);
			
			
		}
		if(!PlayerPrefs.HasKey(GameEnums.Score))
		{
			PlayerPrefs.SetInt(GameEnums.Score,0);
		}
		if(!PlayerPrefs.HasKey(GameEnums.gplusclicked))
			 PlayerPrefs.SetString(GameEnums.gplusclicked,"false");
		
		
		
		
		
		
		if(!PlayerPrefs.HasKey(GameEnums.Truck2unlocked))
		{
			PlayerPrefs.SetString(GameEnums.Truck2unlocked,"false");
		
		}
		if(!PlayerPrefs.HasKey(GameEnums.Truck3unlocked))
		{
			PlayerPrefs.SetString(GameEnums.Truck3unlocked,"false");
		
		}
		if(!PlayerPrefs.HasKey(GameEnums.Truck4unlocked))
		{
			PlayerPrefs.SetString(GameEnums.Truck4unlocked,"false");
		
		}
		if(!PlayerPrefs.HasKey(GameEnums.Truck5unlocked))
		{
			PlayerPrefs.SetString(GameEnums.Truck5unlocked,"false");
		
		}
		
		
		
		if(!PlayerPrefs.HasKey(GameEnums.TotalUnlockedLevs))
		{
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs,1);
			
			
		}
		if(!PlayerPrefs.HasKey(GameEnums.Score))
		{
			PlayerPrefs.SetInt(GameEnums.Score,0);
		}
		if(!PlayerPrefs.HasKey(GameEnums.gplusclicked))
			 PlayerPrefs.SetString(GameEnums.gplusclicked,"false");
			 
		
           

        // Asks the IntegerAdsManager singleton to show an ad each time the menu starts.
        IntegerAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
		

	
	}
	
	/// <summary>
	/// Aspect ratio of the design size, e.g. 256/128 = 2; a zero height gives an infinite ratio.
	/// </summary>
	private void xfun(float buttonwidth, float buttonheight) {
		xval = buttonwidth / buttonheight;
	}
	
	private void xdashfun(float buttonwidth, float pageres, float minscreen) {
		xdashval = buttonwidth * minscreen / pageres;
	}
	
	private void ydashfun(float minscreen, float xdashval) {
		ydashval = minscreen / xdashval;
	}
	private void zfun () {
		zval = xval * ydashval;
	}
	
	/// <summary>
	/// Works out the divisors Start applies to Screen.width. ydashval reduces to pageres /
	/// buttonwidth and zval to pageres / buttonheight, since minscreen cancels out, so a graphic
	/// ends up buttonwidth/pageres of the screen width wide and keeps its aspect ratio, its height
	/// also tied to the screen width.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen) {
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}

	
	void Update () {
		
		// GetMouseButtonDown fires only on the frame a press begins, so holding a finger on a
		// button triggers its action once; on touch devices Unity also reports the first touch as
		// mouse button 0.
		if(Input.GetMouseButtonDown(0)) {
			MovementControl(Input.mousePosition);
		}
		
		y = settingsBtn.gameObject.transform.position.y; 
	
	}
	
	/// <summary>
	/// Each button is tested with its own if, so a press where rectangles overlap runs every
	/// matching action in turn.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		
		if(moregames.GetScreenRect().Contains(position))
		{
			
		}
		
		if(playBtn.GetScreenRect().Contains(position))
		{
			// The next scene's name goes into a static field so it is still available after the
			// Loading scene replaces this one.
			Loading.levelName = "TruckSelection" ;
			
			Application.LoadLevel("Loading");
			
		}
		if(settingsBtn.GetScreenRect().Contains(position)){
			Application.LoadLevel("settingsnew");
		}
		if(help.GetScreenRect().Contains(position)){
			
			// The button held in help opens the Store scene.
			Application.LoadLevel("Store");
			
		}
		// rateUsclicked lets the store page open only once while this menu instance exists;
		// further taps on the button do nothing.
		if(rateUsBtn.GetScreenRect().Contains(position) && !rateUsclicked){
			
			Application.OpenURL("market://details?id=com.calvivia.transporter3d");
			rateUsclicked=true;
		}
		if(lBoard.GetScreenRect().Contains(position)){
		
		}
		
		
		
		if(achivements.GetScreenRect().Contains(position)){
			
		}
		

	}
	
	
	
	void OnGUI(){
		StartCoroutine(showBtn());
		if(nowShowBtn){
		}	
	}
	/// <summary>
	/// Sets nowShowBtn once 1.5 seconds have passed after the coroutine starts.
	/// </summary>
	private IEnumerator showBtn(){
		yield return new WaitForSeconds(1.5f);
		nowShowBtn = true;
	}
	
	
	
}
