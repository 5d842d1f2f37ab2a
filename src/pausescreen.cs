/*
 * Lays out the pause menu's textures for the current screen size and handles clicks on them. Start
 * sizes each texture with buttoncalculations. That call writes into the shared xval, xdashval,
 * ydashval and zval fields, so each call must come directly before the inset that reads them.
 * Update passes each left-button press to MovementControl, which tests it against retry, close,
 * more-games and home. Retry, close and home each set Time.timeScale to 1 and set the listener
 * volume from mute.mute1.
 */
using UnityEngine;

public class pausescreen : MonoBehaviour {
	private GUITexture menuBg;
	private GUITexture audioBtn;
	private GUITexture resetBtn;
	private GUITexture homeBtn;
	private GUITexture mGamesBtn;
	private GUITexture closeBtn;
	private GUITexture BoardMain;
	
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;
	
	private Vector3 resetBtnpos = new Vector3(190.0f,130.0f);
	public string levelName;
    private bool mgamesclicked;

    public Color selectedOverColor; 

    void Start () {
        // Read at start, so retry reloads whichever scene this menu is in.
        levelName = Application.loadedLevelName;
		BoardMain = GameObject.Find("BoardMain").guiTexture;
		buttoncalculations(BoardMain.gameObject.guiTexture.pixelInset.width,BoardMain.gameObject.guiTexture.pixelInset.height, 1280.0f, 480.0f);
		// Origins are fractions of the screen size, and widths and heights come from
		// buttoncalculations, so the layout follows the resolution.
		BoardMain.pixelInset = new Rect(Screen.width/4.4f,Screen.height/2.1f,Screen.width/ydashval,Screen.width/zval);
		resetBtn = GameObject.Find("retry").guiTexture;
		buttoncalculations(resetBtn.gameObject.guiTexture.pixelInset.width,resetBtn.gameObject.guiTexture.pixelInset.height, 1280.0f, 480.0f);
		resetBtn.pixelInset = new Rect(Screen.width/9.6f,Screen.height/3.5f,Screen.width/ydashval,Screen.width/zval);
		
		homeBtn = GameObject.Find("home").guiTexture;
		buttoncalculations(homeBtn.gameObject.guiTexture.pixelInset.width,homeBtn.gameObject.guiTexture.pixelInset.height, 1280.0f, 480.0f);
		homeBtn.pixelInset = new Rect(Screen.width/4.2f,Screen.height/3.5f,Screen.width/ydashval,Screen.width/zval);

        mGamesBtn = GameObject.Find("mgames").guiTexture;
		buttoncalculations(mGamesBtn.gameObject.guiTexture.pixelInset.width,mGamesBtn.gameObject.guiTexture.pixelInset.height, 1280.0f, 480.0f);
		mGamesBtn.pixelInset = new Rect(Screen.width/6.4f,Screen.height/9.0f,Screen.width/ydashval,Screen.width/zval);
		
		audioBtn = GameObject.Find("mute").guiTexture;
		buttoncalculations(audioBtn.gameObject.guiTexture.pixelInset.width,audioBtn.gameObject.guiTexture.pixelInset.height, 1280.0f, 480.0f);
		audioBtn.pixelInset = new Rect(Screen.width/2.65f,Screen.height/3.5f,Screen.width/ydashval,Screen.width/zval);

        closeBtn = GameObject.Find("close").guiTexture;
        buttoncalculations(closeBtn.gameObject.guiTexture.pixelInset.width, closeBtn.gameObject.guiTexture.pixelInset.height, 1280.0f, 480.0f);
        closeBtn.pixelInset = new Rect(Screen.width / 1.9f, Screen.height / 1.9f, Screen.width / ydashval, Screen.width / zval);
	}

    #region Input Controls
    /* Keyboard or Touch Controls */
	void Update(){
		// Input.mousePosition and GetScreenRect both use screen pixels with the origin at the
		// bottom left, so the point can be tested directly.
		if (Input.GetMouseButtonDown (0)){
			MovementControl(Input.mousePosition);
		}
	}
	#region Button Size Calculations Function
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
	#endregion
	
	#region Input Process
	void MovementControl(Vector2 position)
	{

        // Each button is tested separately with no early return, so a press inside overlapping
        // rectangles triggers each of them in this order.
        if (resetBtn.GetScreenRect().Contains(position))
        {
            JControlledCar.started = false;
            // LoadLevel returns to this method, so the time scale and volume lines after it still
            // run in this call.
            Application.LoadLevel(levelName);
            Time.timeScale = 1.0f;
            if (!mute.mute1)
            {
                AudioListener.volume = 1.0f;
            }
            else
            {
                AudioListener.volume = 0.0f;
            }
        }
		
        if (closeBtn.GetScreenRect().Contains(position))
        {
            JControlledCar.gamepause = false;

            Time.timeScale = 1.0f;
            // Deactivating this object stops its Update, so no more presses are read until
            // something activates it again.
            this.gameObject.SetActive(false);
            if (!mute.mute1)
            {
                AudioListener.volume = 1.0f;
            }
            else
            {
                AudioListener.volume = 0.0f;
            }

        }
		
        if (mGamesBtn.GetScreenRect().Contains(position) && !mgamesclicked)
        {
			IntegerAdsManager.Instance.ShowMoreGames();
        }
		if (homeBtn.GetScreenRect().Contains(position))
        {
            Time.timeScale = 1.0f;
            // Goes to the "NewMenu" scene by name, which must be in the build's scene list.
            Application.LoadLevel("NewMenu");
            if (!mute.mute1)
            {
                AudioListener.volume = 1.0f;
            }
            else
            {
                AudioListener.volume = 0.0f;
            }
        }
    }
	#endregion
	
    #endregion
}
