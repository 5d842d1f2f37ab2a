/*
 * Runs the opening menu. Start looks up the title, subtitle and continue textures by scene name,
 * passes each one's inset size with 1280 and 480 to guiControl.buttoncalculations, and starts
 * staggered iTween entry animations. It then stores default values for any missing PlayerPrefs
 * keys, clears two static flags held by other classes, and requests ads. Update tests each left
 * click against the continue texture, and a hit leads to callcnt loading the next scene.
 */
using UnityEngine;

public class newMenuScript : MonoBehaviour {

private GUITexture title,continu,subtitle;
private GameObject background;
	
	void Start () {

		background=GameObject.Find("background").gameObject;
		title=GameObject.Find("title").guiTexture;
		
		guiControl.buttoncalculations(title.gameObject.guiTexture.pixelInset.width,title.gameObject.guiTexture.pixelInset.height,1280,480);
		// The title inset is rebuilt from Screen.width divided by the guiControl values, which are
		// read straight after the buttoncalculations call for the title.
		title.pixelInset=new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		
		subtitle=GameObject.Find("subtitle").guiTexture;
		
		guiControl.buttoncalculations(subtitle.gameObject.guiTexture.pixelInset.width,subtitle.gameObject.guiTexture.pixelInset.height,1280,480);
		
		continu=GameObject.Find("continu").guiTexture;
		
		guiControl.buttoncalculations(continu.gameObject.guiTexture.pixelInset.width,continu.gameObject.guiTexture.pixelInset.height,1280,480);
		
		
		iTween.MoveFrom(title.gameObject,iTween.Hash("x",-2,"time",0.4,"delay",0.6,"easetype","easeInQuad"));
		
		iTween.FadeTo (subtitle.gameObject,iTween.Hash("alpha",1,"time",0.4,"delay",1.7f,"easetype","easeInQuad"));
		iTween.MoveTo(continu.gameObject,iTween.Hash("x",0.69,"y",0.35,"time",0.5,"delay",1.9,"easetype","easeOutQuint"));
		
		// Defaults are written only when a key is absent, so values saved in earlier sessions are
		// kept.
		if(!PlayerPrefs.HasKey(GameEnums.Truck2unlocked)){
			PlayerPrefs.SetString(GameEnums.Truck2unlocked,"false");
		}
		
		if(!PlayerPrefs.HasKey(GameEnums.Truck3unlocked)){
			PlayerPrefs.SetString(GameEnums.Truck3unlocked,"false");
		}
		
		if(!PlayerPrefs.HasKey(GameEnums.Truck4unlocked)){
			PlayerPrefs.SetString(GameEnums.Truck4unlocked,"false");
		}
		
		if(!PlayerPrefs.HasKey(GameEnums.Truck5unlocked)){
			PlayerPrefs.SetString(GameEnums.Truck5unlocked,"false");
		}
		
		if(!PlayerPrefs.HasKey(GameEnums.TotalUnlockedLevs)){
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs,1);
		}
	
		if(!PlayerPrefs.HasKey(GameEnums.Score)){
			PlayerPrefs.SetInt(GameEnums.Score,0);
		}
		
		if(!PlayerPrefs.HasKey(GameEnums.gplusclicked)){
			PlayerPrefs.SetString(GameEnums.gplusclicked,"false");
		}
	
	
		
		if(!PlayerPrefs.HasKey(GameEnums.Truck2unlocked)){
			PlayerPrefs.SetString(GameEnums.Truck2unlocked,"false");
		}
		
		if(!PlayerPrefs.HasKey(GameEnums.Truck3unlocked)){
			PlayerPrefs.SetString(GameEnums.Truck3unlocked,"false");
		}
		
		if(!PlayerPrefs.HasKey(GameEnums.Truck4unlocked)){
			PlayerPrefs.SetString(GameEnums.Truck4unlocked,"false");
		}
		
		if(!PlayerPrefs.HasKey(GameEnums.Truck5unlocked)){
			PlayerPrefs.SetString(GameEnums.Truck5unlocked,"false");
		}
		
		if(!PlayerPrefs.HasKey(GameEnums.TotalUnlockedLevs)){
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs,1);
		}
	
		if(!PlayerPrefs.HasKey(GameEnums.Score)){
			PlayerPrefs.SetInt(GameEnums.Score,0);
		}
		
		if(!PlayerPrefs.HasKey(GameEnums.gplusclicked)){
			PlayerPrefs.SetString(GameEnums.gplusclicked,"false");
		}
	
		
		
		JControlledCar.started=false;
	
	Levelcomplete.cameFromLevelCompeter=false;
	
	IntegerAdsManager.Instance.ShowPopupAd(GameState.MENU);
		// Invoke finds calladd by its name string, so renaming that method stops the delayed ad.
		Invoke("calladd",1.5f);
	}
	
	void calladd(){
		
		IntegerAdsManager.Instance.ShowAd(GameState.MENU);
	}
	void Update(){
		
		if(Input.GetMouseButtonDown(0)){
			MovementControl(Input.mousePosition);
		}
	
	}
	
	void MovementControl(Vector2 position){
		
		// Input.mousePosition is in screen pixels, the same space as GetScreenRect.
		if(continu.GetScreenRect().Contains(position)){
			
			// The button fades to 0.1 and then back to 1 after a 0.2 s delay, so the flash ends at
			// 0.3 s, before callcnt runs at 0.4 s.
			iTween.FadeTo(continu.gameObject,iTween.Hash("alpha",0.1,"time",0.05f));
			iTween.FadeTo(continu.gameObject,iTween.Hash("alpha",1,"time",0.1f,"delay",0.2f));
			
			Invoke("callcnt",0.4f);
			print ("this is continue button");
		}
		
		
	}
	void callcnt(){
		
		// The static name is set before LoadLevel is called.
		Loading.levelName="TruckSelection";
		Application.LoadLevel("SteerSelection");
	}
	
}
