/*
 * Builds the animated settings screen and routes clicks on it. Start finds each texture by name
 * and sizes most of them with buttoncalculations. Those results land in the shared xval, xdashval,
 * ydashval and zval fields and are read by the inset that follows. The rest are sized by fixed
 * screen fractions. Start then launches iTween fades, scales and moves with staggered delays so
 * elements arrive one after another. Update hands each left-button press to MovementControl, which
 * opens more games, returns to the Menu scene or starts a share through IntegerAdsManager.
 */
using UnityEngine;

public class settingsnew : MonoBehaviour {
    
	private GUITexture background;
	private GUITexture vehicle;
	private GUITexture lboard;
	private GUITexture google;
	private GUITexture achiev;
	private GUITexture home;
	private GUITexture facebook;
	private GUITexture lvlcomtext;
	private GUITexture lvlcombox;
    private GUITexture mute;
	private GUITexture title;
    private GUITexture mgames;
    private GUITexture fb;
    private GUITexture lvltext;
    private GUITexture googlePlusText;
	private GUITexture copyright;
	private GUITexture bribevia;
	private GUITexture moreAtBribevia;
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;
	
    private bool mgamesclicked;
	
	/// <summary>
	/// Targets for iTween.MoveTo in viewport fractions, where 0 to 1 spans the screen. Each z is 1.
	/// </summary>
	private Vector3 _titlePos = new Vector3(0.048f, 0.12f, 1);
	private Vector3 _lvltxtpos = new Vector3(0.4f,0.82f,1);
	private Vector3 _homepos = new Vector3(0.785f, 0.583f, 1);
	private Vector3 _mutepos = new Vector3(0.78f, 0.467f, 1);
	private Vector3 _mgamespos = new Vector3(0.76f, 0.352f, 1);
	private Vector3 _fbpos = new Vector3(0.77f,0.18f,1);
	private Vector3 _googlepos = new Vector3(0.86f,0.18f,1);
	private Vector3 _moreAtPos = new Vector3(0.06f,0.84f,1);
	private Vector3 _lvlconboxpos = new Vector3(0.01f,0.05f,1);
	private Vector3 _retrypos = new Vector3(0.23f,0.12f,1);
	private Vector3 _lvlcomtxtpos = new Vector3(0.26f, 0.3f,1);
	private Vector3 _achpos = new Vector3(0.64f,0.7f,1);
	private Vector3 _lboardpos = new Vector3(0.88f, 0.7f, 1);
	private Vector3 _noadPos = new Vector3(-0.1f, 0.115f, 1);
	private Vector3 _timuzpos = new Vector3(0.64f,0.35f,1);
	private Vector3 _copypos = new Vector3(0.64f,0.23f,1);
	
	// Use this for initialization
	void Start () {
		
		background = GameObject.Find("BG").guiTexture;
		// A full-screen inset, so the background fills the display at any resolution.
		background.pixelInset=new Rect(0f,0f,Screen.width,Screen.height);
		
		title = GameObject.Find("board").guiTexture;
		buttoncalculations(title.gameObject.guiTexture.pixelInset.width,title.gameObject.guiTexture.pixelInset.height,1280.0f,480.0f);
		// With the inset origin at 0,0, each texture hangs from its transform position, which the
		// MoveTo calls below animate.
		title.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		

        lvltext = GameObject.Find("settingsTitle").guiTexture;
        buttoncalculations(lvltext.gameObject.guiTexture.pixelInset.width, lvltext.gameObject.guiTexture.pixelInset.height, 1280.0f, 480.0f);
        lvltext.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);
		
		home = GameObject.Find("home").guiTexture;
		buttoncalculations(home.gameObject.guiTexture.pixelInset.width,home.gameObject.guiTexture.pixelInset.height,1280.0f,480.0f);
		home.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		mute = GameObject.Find("mute").guiTexture;
		buttoncalculations(mute.gameObject.guiTexture.pixelInset.width,mute.gameObject.guiTexture.pixelInset.height,1280.0f,480.0f);
		mute.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		mgames = GameObject.Find("mgames").guiTexture;
		buttoncalculations(mgames.gameObject.guiTexture.pixelInset.width,mgames.gameObject.guiTexture.pixelInset.height,1280.0f,480.0f);
		mgames.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		facebook = GameObject.Find("fb").guiTexture;
		buttoncalculations(facebook.gameObject.guiTexture.pixelInset.width,facebook.gameObject.guiTexture.pixelInset.height,1280.0f,480.0f);
		facebook.pixelInset=new Rect(0,0,Screen.width/ydashval, Screen.width/zval);

        googlePlusText = GameObject.Find("gplus").guiTexture;
        buttoncalculations(googlePlusText.gameObject.guiTexture.pixelInset.width, googlePlusText.gameObject.guiTexture.pixelInset.height, 1280.0f, 480.0f);
        googlePlusText.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);
		
		moreAtBribevia = GameObject.Find("moreAtTimu").guiTexture;
		buttoncalculations(moreAtBribevia.gameObject.guiTexture.pixelInset.width,moreAtBribevia.gameObject.guiTexture.pixelInset.height,1280.0f,480.0f);
		moreAtBribevia.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		
		// The field fb holds the object named "setting", while facebook holds the one named "fb".
		// MovementControl's share test uses facebook.
		fb = GameObject.Find("setting").guiTexture;
		buttoncalculations(fb.gameObject.guiTexture.pixelInset.width,fb.gameObject.guiTexture.pixelInset.height,1280.0f,480.0f);
		fb.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		
		vehicle =  GameObject.Find("vehicle").guiTexture;
		// These sizes come from fixed screen fractions rather than buttoncalculations. On a
		// 1920x1080 screen this gives vehicle about 960x831, and lboard and achiev about 202x270
		// each.
		vehicle.pixelInset=new Rect(0,0,Screen.width/2,Screen.height/1.3f);
		
		google =  GameObject.Find("google").guiTexture;
		google.pixelInset=new Rect(0,0,Screen.width/5,Screen.height/12);
		
		lvlcombox = GameObject.Find("innerbox").guiTexture;
		lvlcombox.pixelInset=new Rect(0,0,Screen.width/1.35f,Screen.height/1.1f);
		
		lboard =  GameObject.Find("lBorad").guiTexture;
		lboard.pixelInset=new Rect(0,0,Screen.width/9.5f,Screen.height/4);
		
		achiev =  GameObject.Find("Achievements").guiTexture;
		achiev.pixelInset=new Rect(0,0,Screen.width/9.5f,Screen.height/4);
		
		copyright = GameObject.Find("copyright").guiTexture;
		copyright.pixelInset=new Rect(0,0,Screen.width/2,Screen.width/24);
		
		bribevia = GameObject.Find("webaddress").guiTexture;
		bribevia.pixelInset=new Rect(0,0,Screen.width/4,Screen.width/12);
		
		// The background fades to full alpha over 0.5 s, starting after 0.5 s.
		iTween.FadeTo(background.gameObject, iTween.Hash("alpha",1,"time",.5f,"delay", .5f,"easetype","easeincubic"));
		
		iTween.MoveTo(lvltext.gameObject, iTween.Hash("x",_lvltxtpos.x,"y",_lvltxtpos.y,"time",0.2f,"delay",0.8f,"easetype","easeOutQuint"));
		iTween.FadeTo(lvltext.gameObject, iTween.Hash("alpha",1,"time",0.5f,"delay",0.8f, "easetype","easeOutQuint"));
		// Scaling to zero leaves the drawn size to the pixel inset alone, because a GUITexture's
		// on-screen size is its transform scale times the screen size plus the inset.
		iTween.ScaleTo(lvltext.gameObject, iTween.Hash("x",0,"y",0,"time",0.6f,"delay",0.8f, "easetype","easeOutQuint"));
		
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f, "easetype","easeOutQuint"));
		iTween.ScaleTo(title.gameObject, iTween.Hash("x",0,"y",0,"time",0.4f,"delay",0.1f, "easetype","easeincubic"));
		
		// Delays step up by 0.2 s from 1.5 s, so home, mute, more-games and facebook slide in one
		// after another, each over 0.5 s. The more-at text follows at 2.5 s.
		iTween.MoveTo(home.gameObject, iTween.Hash("x",_homepos.x,"y",_homepos.y,"time",0.5f, "delay" ,1.5f, "easetype", "easeOutQuint"));
		iTween.MoveTo(mute.gameObject, iTween.Hash("x",_mutepos.x,"y",_mutepos.y,"time",0.5f,"delay",1.7f, "easetype","easeOutQuint"));
		iTween.MoveTo(mgames.gameObject,iTween.Hash("x",_mgamespos.x, "y", _mgamespos.y, "time", 0.5f, "delay", 1.9f, "easetype", "easeOutQuint"));
		iTween.MoveTo(facebook.gameObject,iTween.Hash("x",_fbpos.x,"y",_fbpos.y,"time",0.5f, "delay",2.1f, "easetype", "easeOutQuint"));
		
		iTween.MoveTo(moreAtBribevia.gameObject, iTween.Hash("x",_moreAtPos.x,"y",_moreAtPos.y,"time",0.5f, "delay",2.5f, "easetype", "easeOutQuint"));
		
    }

    private void fbShareSuccess()
    {
        Debug.Log("Shared Successfully");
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
	
	//Calculate the Z values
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


    void Update()
    {
        // Only the frame the left button goes down counts, so holding it fires one action.
        if (Input.GetMouseButtonDown(0))
        {
            MovementControl(Input.mousePosition);
        }
    }
    /// <summary>
    /// Only the more-games, home and facebook rectangles are tested, each one separately, so a
    /// press elsewhere does nothing.
    /// </summary>
    private void MovementControl(Vector2 position)
    {
        if (mgames.GetScreenRect().Contains(position))
        {
			IntegerAdsManager.Instance.ShowMoreGames();
        }
		if(home.GetScreenRect().Contains(position))
		{
			// Loads the "Menu" scene by name, which must be in the build's scene list.
			Application.LoadLevel("Menu");
		}
        if (facebook.GetScreenRect().Contains(position))
        {
            // The print runs right after Share returns, whatever the result of the share.
            IntegerAdsManager.Instance.Share();
            print("Can Share now");
        }

    }
}
