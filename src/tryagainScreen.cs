/*
 * Lays out the try-again screen's textures at sizes scaled to the screen width, then turns left
 * clicks on them into actions. Start finds each texture by name and runs buttoncalculations on its
 * current pixel size. It then overwrites the pixelInset, taking the position from screen fractions
 * and the size from ydashval and zval. Update passes each click position to MovementControl, which
 * acts only while JControlledCar.isTryagainShowing is set.
 */
using UnityEngine;

public class tryagainScreen : MonoBehaviour {
	private GUITexture tryagainHomeBtn;
	private GUITexture tryagainText;
	private GUITexture tryagainBtn;
	private GUITexture tryMGamesBtn;
	private GUITexture blurBoardTryagain;
	private GUITexture tryAgainBoard;
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;
	public string levelName;
	private bool mgamesclicked;
	public Color selectedOverColor;
	// Use this for initialization
	void Start () 
	{
		// Captured once so that the retry button can reload this same scene.
		levelName = Application.loadedLevelName;
		tryagainText=GameObject.Find("tryagainText").guiTexture;
		buttoncalculations(tryagainText.gameObject.guiTexture.pixelInset.width, tryagainText.gameObject. guiTexture.pixelInset.height, 1280, 480);
		// The height also divides Screen.width rather than Screen.height, so the texture keeps its
		// own aspect ratio on any screen.
		tryagainText.pixelInset = new Rect(Screen.width/6.8f, Screen.height/2.1f, Screen.width/ydashval, Screen.width/zval);
		tryagainBtn=GameObject.Find("tryagainBtn").guiTexture;
		buttoncalculations(tryagainBtn.gameObject.guiTexture.pixelInset.width, tryagainBtn. gameObject.guiTexture.pixelInset.height, 1280, 480);
		tryagainBtn.pixelInset = new Rect(Screen.width/7f, Screen.height/3.5f, Screen.width/ydashval, Screen.width/zval);
		tryagainHomeBtn=GameObject.Find("tryagainHomeBtn").guiTexture;
		buttoncalculations(tryagainHomeBtn.gameObject.guiTexture.pixelInset.width, tryagainHomeBtn. gameObject.guiTexture.pixelInset.height, 1280, 480);
		tryagainHomeBtn.pixelInset = new Rect(Screen.width/2.93f, Screen.height/3.5f, Screen.width/ydashval, Screen.width/zval);
		tryMGamesBtn=GameObject.Find("tryMGamesBtn").guiTexture;
		buttoncalculations(tryMGamesBtn.gameObject.guiTexture.pixelInset.width, tryMGamesBtn. gameObject.guiTexture.pixelInset.height, 1280, 480);
		tryMGamesBtn.pixelInset = new Rect(Screen.width/6.4f, Screen.height/9f, Screen.width/ydashval, Screen.width/zval);
		
		tryAgainBoard=GameObject.Find("tryAgainBoard").guiTexture;
		buttoncalculations(tryAgainBoard.gameObject.guiTexture.pixelInset.width, tryAgainBoard. gameObject.guiTexture.pixelInset.height, 1280, 480);
		tryAgainBoard.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
	}
	void xfun(float buttonwidth, float buttonheight)
	{
		xval=buttonwidth/buttonheight;
	}
	void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval=(buttonwidth)*minscreen/pageres;
	}
	void ydashfun(float minscreen, float xdashval)
	{
		ydashval=(minscreen)/xdashval;
	}
	void zfun()
	{
		zval=xval*ydashval;
	}
	/// <summary>
	/// The steps must run in this order, because ydashfun reads xdashval and zfun reads xval and
	/// ydashval. The net result is ydashval = pageres/width and zval = pageres/height, so minscreen
	/// cancels out. Example: a 256x128 texture gives xval 2, xdashval 96, ydashval 5 and zval 10,
	/// so on a 1920-wide screen the caller sizes it 384x192.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
	void MovementControl (Vector2 position)
	{
		// Each button is tested on its own, and every test requires the try-again screen to be
		// showing.
		if (tryMGamesBtn.GetScreenRect().Contains(position) && JControlledCar.isTryagainShowing) 
		{
			IntegerAdsManager.Instance.ShowMoreGames();
		}
		if (tryagainBtn.GetScreenRect().Contains(position) && JControlledCar.isTryagainShowing) 
		{
			JControlledCar.started = false;
			Application.LoadLevel(levelName);
			Time.timeScale = 1;
			if (!mute.mute1) 
			{
				AudioListener.volume = 1;
			}
			else
			{
				AudioListener.volume = 0;
			}
			JControlledCar.mee.tryAgainBg.gameObject.SetActive(false);
			// This flag is cleared after the retry work, so the home check below cannot also fire
			// on this same click.
			JControlledCar.isTryagainShowing=false;
		}
		if (tryagainHomeBtn.GetScreenRect().Contains(position) && JControlledCar.isTryagainShowing) 
		{
			Time.timeScale = 1;
			Application.LoadLevel("Menu");
			if (!mute.mute1) 
			{
				AudioListener.volume = 1;
			}
			else
			{
				AudioListener.volume = 0;
			}
			JControlledCar.mee.tryAgainBg.gameObject.SetActive(false);
		}
	}
}
