/*
 * Lays out and animates the level-failed screen, then sends presses to the main menu or back into
 * the failed level. Start finds each GUITexture by its scene object name and sizes it. It then
 * fades and scales in the title and board, and slides the buttons and panels to fixed viewport
 * positions; the last move ends about 1.5 seconds in. When the board's scale tween ends, iTween
 * calls ShakeComplete on this object, which asks the ads manager for a level-fail ad. Update
 * passes each left-button press to MovementControl, which hit-tests the home and replay buttons.
 */
using UnityEngine;

public class levelfail : MonoBehaviour {

	
	GUITexture background;
	GUITexture brsh;
	GUITexture lboard;
	GUITexture google;
	GUITexture achiev;
	GUITexture home;
	GUITexture retry;
	GUITexture lvlcomtext;
	GUITexture lvlcombox;
	GUITexture next;
	GUITexture title;
	GUITexture mgames;
	GUITexture fb;
	GUITexture lvltext;
	GUITexture boardGui;

	/// <summary>
	/// Targets for the MoveTo tweens in viewport units, where 0 to 1 spans the screen from the
	/// bottom-left corner. The buttons' tweens read x and y, while the panels' tweens read y alone
	/// and keep the x set in the scene.
	/// </summary>
	Vector3 _titlePos = new Vector3(0.12f, 0.79f, 1);
	Vector3 _lvlconboxpos  =   new Vector3(0.01f, 0.079f, 1);
	Vector3 _homepos    =  new Vector3(0.804f, 0.43f, 1);
	Vector3 _retrypos    =  new Vector3(0.805f, 0.3f, 1);
	Vector3 _mgamespos    =  new Vector3(0.784f, 0.19f, 1);
	Vector3 _nextpos    =  new Vector3(0.44f, 0.075f, 1);
	Vector3 _fbpos    =  new Vector3(0.15f, 0.01f, 1);
	Vector3 _lvlcomtxtpos    =  new Vector3(0.15f, 0.4f, 1);
	Vector3 _lvltxtpos    =  new Vector3(0.06f, 0.835f, 1);
	Vector3 _lboardpos    =  new Vector3(0.01f, 0f, 1);
	Vector3 _googlepos    =  new Vector3(0.632f, 0.04f, 1);
	Vector3 _achpos    =  new Vector3(0.1f, 0f, 1);
	Vector3 _brshpos    =  new Vector3(0.2f, 0.2f, 1);
	Vector3 _boardpos    =  new Vector3(0.264f, 0.344f, 1);
	
	/// <summary>
	/// Results of buttoncalculations, overwritten for each button and read right after the call to
	/// size that button.
	/// </summary>
	float xval;
	float xdashval;
	float ydashval;
	float zval;
	/// <summary>
	/// Level number taken once in Start and used on replay to rebuild that level's scene name.
	/// </summary>
	int reloadlevel;
	bool showAdOnStart;
	bool mgamesclicked;

	/// <summary>
	/// Static, so it keeps its value across scene loads; it starts at -60 and is set to Time.time
	/// each time this screen starts.
	/// </summary>
	static float adshowenAt = -60;

	// Use this for initialization
	void Start () 
	{
		reloadlevel = JControlledCar.currentlevel;

		JControlledCar.started = false;
		title=GameObject.Find("title").guiTexture;
		// The five buttons below are sized the same way, so each keeps the aspect ratio of its
		// authored inset and scales with Screen.width/1280.
		buttoncalculations(title.gameObject.guiTexture.pixelInset.width,title.gameObject.guiTexture.pixelInset.height, 1280, 480);
		title.pixelInset=new Rect(0,0, Screen.width/ydashval , Screen.width/zval );
		
		boardGui=GameObject.Find("board").guiTexture;
		buttoncalculations(boardGui.gameObject.guiTexture.pixelInset.width,boardGui.gameObject.guiTexture.pixelInset.height, 1280, 480);
		boardGui.pixelInset=new Rect(0,0, Screen.width/ydashval , Screen.width/zval );
		
		home=GameObject.Find("home").guiTexture;
		buttoncalculations(home.gameObject.guiTexture.pixelInset.width,home.gameObject.guiTexture.pixelInset.height, 1280, 480);
		home.pixelInset=new Rect(0,0, Screen.width/ydashval , Screen.width/zval );
		
		retry=GameObject.Find("replay").guiTexture;
		buttoncalculations(retry.gameObject.guiTexture.pixelInset.width,retry.gameObject.guiTexture.pixelInset.height, 1280, 480);
		retry.pixelInset=new Rect(0,0, Screen.width/ydashval , Screen.width/zval );
		
		mgames=GameObject.Find("mgames").guiTexture;
		buttoncalculations(mgames.gameObject.guiTexture.pixelInset.width,mgames.gameObject.guiTexture.pixelInset.height, 1280, 480);
		mgames.pixelInset=new Rect(0,0, Screen.width/ydashval , Screen.width/zval);

		// The remaining elements use fixed fractions of the screen, so their shape follows the
		// screen's; lvltext's height uses Screen.width, so it tracks width only.
		background=GameObject.Find("BG").guiTexture;
		background.pixelInset=new Rect(0, 0, Screen.width, Screen.height);
			
		brsh=GameObject.Find("completetext").guiTexture;
		brsh.pixelInset=new Rect(0,0, Screen.width/1.75f , Screen.height/2 );

		fb=GameObject.Find("facebook").guiTexture;
		fb.pixelInset=new Rect(0,0, Screen.width/5 , Screen.height/8);

		lvlcombox=GameObject.Find("innerbox").guiTexture;
		lvlcombox.pixelInset=new Rect(0, 0, Screen.width/1.35f, Screen.height/1.1f);

		lvlcomtext=GameObject.Find("lvltext").guiTexture;
		lvlcomtext.pixelInset=new Rect(0, 0, Screen.width/5f, Screen.height/8);
		
		lvltext=GameObject.Find("leveltext").guiTexture;
		lvltext.pixelInset=new Rect(0, 0, Screen.width/2, Screen.width/18);

		lboard=GameObject.Find("lBorad").guiTexture;
		lboard.pixelInset=new Rect(0, 0, Screen.width/13, Screen.height/7.5f);

		google=GameObject.Find("google").guiTexture;
		google.pixelInset=new Rect(0, 0, Screen.width/5, Screen.height/12);
		
		achiev=GameObject.Find("Achievements").guiTexture;
		achiev.pixelInset=new Rect(0, 0, Screen.width/13, Screen.height/7.5f);
		

		iTween.FadeTo(background.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", "easeincubic"));	

		
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 0.2, "easetype", "easeOutQuint"));
		// A GUITexture's drawn size is its transform scale times the screen plus its pixelInset,
		// so scaling to zero leaves the inset set above as its whole size.
		iTween.ScaleTo(title.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.3, "delay",  0.2, "easetype", "easeOutQuint"));

		iTween.FadeTo(boardGui.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 0.6, "easetype", "easeOutQuint"));
		// This tween ends at 0.9 seconds (0.6 delay plus 0.3 time), and iTween then calls
		// ShakeComplete on this object.
		iTween.ScaleTo(boardGui.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.3, "delay", 0.6, "easetype", "easeOutQuint", "onComplete", "ShakeComplete", "onCompleteTarget", gameObject));



		// Delays of 0.8, 0.9 and 1.0 make the three buttons arrive one after another.
		iTween.MoveTo(home.gameObject, iTween.Hash("x", _homepos.x, "y", _homepos.y, "time", 0.5, "delay", 0.8, "easetype", "easeOutQuint"));
		iTween.MoveTo(retry.gameObject, iTween.Hash("x", _retrypos.x, "y", _retrypos.y, "time", 0.5, "delay", 0.9, "easetype", "easeOutQuint"));
		iTween.MoveTo(mgames.gameObject, iTween.Hash("x", _mgamespos.x, "y", _mgamespos.y,  "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));

		iTween.MoveTo(lvlcombox.gameObject, iTween.Hash("y", _lvlconboxpos.y,  "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(fb.gameObject, iTween.Hash("y", _fbpos.y,  "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(lvlcomtext.gameObject, iTween.Hash("y", _lvlcomtxtpos.y,  "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(lvltext.gameObject, iTween.Hash("y", _lvltxtpos.y,  "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(lboard.gameObject, iTween.Hash("y", _lboardpos.y,  "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(google.gameObject, iTween.Hash("y", _googlepos.y,  "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(achiev.gameObject, iTween.Hash("y", _achpos.y,  "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(brsh.gameObject, iTween.Hash("y", _brshpos.y,  "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		showAdOnStart = true;
		adshowenAt = Time.time;
	}

	/// <summary>
	/// Runs only as the board tween's onComplete callback, so the ad appears after the board has
	/// finished animating in.
	/// </summary>
	void ShakeComplete()		//animation complete
	{
		print("add is comming after animation");
		IntegerAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);	
	}

	// Update is called once per frame
	
	void Update () 
	{
		// True only on the frame the button goes down, so holding it does not repeat the action.
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}	
	}
	
	void OnGUI()
	{
	}
	
	void xfun(float buttonwidth , float buttonheight)
	{
		xval=buttonwidth/ buttonheight;
	}
	
	void xdashfun(float buttonwidth , float pageres,  float minscreen  )
	{
		xdashval= ( buttonwidth*minscreen )/pageres;
		
	}
	
	void ydashfun(float minscreen ,  float xdashval  )
	{
		ydashval = minscreen/xdashval;
	}
	
	void zfun()
	{
		zval = xval*ydashval;
	}
	
	/// <summary>
	/// Net effect: ydashval = 1280/width and zval = 1280/height, so the inset becomes
	/// (Screen.width*width/1280, Screen.width*height/1280), and minscreen cancels out. Example: a
	/// 200x100 inset on a 1920-wide screen gives xval 2, xdashval 75, ydashval 6.4 and zval 12.8,
	/// so the result is 300x150. Width and height must be nonzero, or the divisors become infinite
	/// or NaN.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres,  float minscreen ){
		
		// The order matters: each step reads the fields written by the steps before it.
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres , minscreen);
		ydashfun(minscreen,   xdashval);
		zfun();
	}
	
	
	void MovementControl(Vector2 position)
	{	
		// GetScreenRect and mousePosition both use pixels with the origin at the bottom-left. The
		// checks are independent ifs, so overlapping buttons would both act.
		if (home.GetScreenRect().Contains(position)) 
		{	
			Application.LoadLevel("Menu");
		}
		
		if (retry.GetScreenRect().Contains(position)) {
			
			// The scene name is built as "LEVEL" plus the number; for example, level 3 reloads
			// "LEVEL3" through the Loading scene.
			Loading.levelName = "LEVEL"+reloadlevel;
			Application.LoadLevel("Loading");
			
		}
		
		if (mgames.GetScreenRect().Contains(position) && (!mgamesclicked)) {
		}
		
	}
}
