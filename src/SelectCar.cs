/*
 * Runs the bike-selection menu. Start sizes the GUITexture buttons and fades them in. Each click
 * either slides the Bikes row along x in steps of increase, or reaches MovementControl, which
 * checks the button rects and opens the menu, the loading scene, the store or the more-games page.
 * clickCount is static, so it keeps its value across scene loads, and both Update and OnGUI change
 * it.
 */
using UnityEngine;

public class SelectCar : MonoBehaviour {

	//cars
	public static int clickCount = 0;
	
	/// <summary>
	/// Results of buttoncalculations; each call overwrites them, so read them before the next call.
	/// </summary>
	float xval;
	float xdashval;
	float ydashval;
	float zval;
	
	public string selectedCar;
	public Color selectedOverColor;
	public GameObject Bikes;	
	public GUIStyle prev;
	public GUIStyle next;
	GUITexture backBg;
	GUITexture mGames;
	GUITexture title;
	public static GUITexture startBtnNs = null;
	
	GUITexture help;
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();
	
	
	Vector3 _lvlcomtxtpos = new Vector3(0.05f, 0.07f, 1f);
	
	Vector3 startBtnpos = new Vector3(0.78f, 0.06f, 1f);
	Vector3 _helpPos = new Vector3(0.05f, 0.11f, 1f);

	int increase = 30;
	int totalBikes = 5;
	
	float[] num = new float[4];
	int[] numbers = {1000,2000,3000,4000,5000,6000,7000,8000,9000,10000,12000,15000,20000}; 

	// Use this for initialization
	void Start () {
	mGames = GameObject.Find("mgames").guiTexture;
	mGames.pixelInset = new Rect(0f, 0f, Screen.width/9, Screen.width/9);
		
	title = GameObject.Find("title").guiTexture;
	// With pageres 1280 and minscreen 480, Screen.width/ydashval works out to
	// Screen.width*width/1280 and Screen.width/zval to Screen.width*height/1280: a 256x128 texture
	// on a 640-wide screen gives xval 2, xdashval 96, ydashval 5, zval 10, so 128x64.
	buttoncalculations(	title.gameObject.guiTexture.pixelInset.width,
						title.gameObject.guiTexture.pixelInset.height,
						1280,
						480);
		
	title.pixelInset = new Rect(0, 0, (Screen.width/ydashval), Screen.width/zval);
		
		
	backBg = GameObject.Find("home").guiTexture;
	buttoncalculations(	backBg.gameObject.guiTexture.pixelInset.width,
						backBg.gameObject.guiTexture.pixelInset.height,
						1280,
						480);
		
	startBtnNs = GameObject.Find("PlayBtn").guiTexture;
	buttoncalculations(	startBtnNs.gameObject.guiTexture.pixelInset.width,
						startBtnNs.gameObject.guiTexture.pixelInset.height,
						1280,
						480);
		
	startBtnNs.pixelInset = new Rect(0, 0, (Screen.width/ydashval), Screen.width/zval);

		help = GameObject.Find("help").guiTexture;
		buttoncalculations(	help.gameObject.guiTexture.pixelInset.width,
							help.gameObject.guiTexture.pixelInset.height,
							1280,
							480);
		
		
	// Staggered fade-ins: title at 0.2 s, home at 0.8 s, help at 1 s.
	iTween.FadeTo(backBg.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay",0.8,"easetype","easeOutQuint"));
	iTween.FadeTo(help.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay",1,"easetype","easeOutQuint"));
	iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay",0.2,"easetype","easeOutQuint"));
	iTween.ScaleTo(title.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.3, "delay",0.2,"easetype","easeOutQuint"));
}
void Update()
{

	//cars
	if (Input.GetMouseButtonDown(0))
	{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
			if (Physics.Raycast(ray, out hit))
			{
			if(hit.transform.name == "nxt")
			{
				if(clickCount < totalBikes-1)
				{
					
					iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.1, "time", 0.05f));
					iTween.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 0.1f, "delay", 0.2f));
					
					
					clickCount+=1; 
					
					// A row still at x 0 is at the start, so the first step lands on slot 1
					// whatever clickCount held.
					if (Bikes.transform.position.x == 0)
					{
						
						clickCount = 1; 	
						
					}
					
					if (Bikes.transform.position.x > -300)
					{
						// The target is absolute: slot 3 with increase 30 moves the row to x -90.
						iTween.MoveTo(Bikes, iTween.Hash("x", clickCount*-increase ,"time", 0.1));
						
					}
					else
					{
						
					}	
				}
				
			}
				
			if(hit.transform.name == "prev")
			{
				if (Bikes.transform.position.x != 0)
				{
					clickCount-=1; 
					
					// At slot 0 the target is exactly x 0; otherwise the row moves 30 right of
					// where it is now.
					if (clickCount<1)
					{
						iTween.MoveTo(Bikes, iTween.Hash("x", clickCount*increase ,"time", 0.1));
					}
					else
					{	
						iTween.MoveTo(Bikes, iTween.Hash("x", Bikes.transform.position.x + increase,"time", 0.1));
						
					}	
				}
				else
				{
					
				}
			}
			
		}
	} 
		if (Input.GetMouseButtonDown(0))
		{
			// Runs on every click, including one that already hit nxt or prev.
			MovementControl(Input.mousePosition);
		}
}
	
	void callmenu(){
		Application.LoadLevel("NewMenu");
}
	
	void MovementControl(Vector2 position)
	{		
		if (backBg.GetScreenRect().Contains(position)) 
		{
			
				iTween.FadeTo(backBg.gameObject, iTween.Hash("alpha", 0.1, "time", 0.05f));
				iTween.FadeTo(backBg.gameObject, iTween.Hash("alpha", 1, "time", 0.1f, "delay", 0.2f));
				// Invoke finds callmenu by its name string, so renaming the method breaks this;
				// the 0.4 s delay lets the flash play first.
				Invoke("callmenu",0.4f);					
		}
		
		if (startBtnNs.GetScreenRect().Contains(position)) 
		{
							Loading.levelName = "newSelectLevel";
							Application.LoadLevel("Loading");
							print ("ppppppppppppppppppppppp");
		}
		
	if (mGames.GetScreenRect().Contains(position)) 
	{
		
			IntegerAdsManager.Instance.ShowMoreGames();
				
		
	}


		if (help.GetScreenRect().Contains(position)) 
		{

				iTween.FadeTo(help.gameObject, iTween.Hash("alpha", 0.1, "time", 0.05f));
				iTween.FadeTo(help.gameObject, iTween.Hash("alpha", 1, "time", 0.1f, "delay", 0.2f));
				// The help button opens the store through callstore, which Invoke also finds by
				// name.
				Invoke("callstore",0.4f);					
		}
	}
	
	void callstore () {
		Application.LoadLevel("Store");
	}
	
	void xfun(float buttonwidth, float buttonheight )
	{
		xval = buttonwidth/buttonheight;
	}
	
	void xdashfun(float buttonwidth, float pageres, float minscreen ){
		xdashval = ((buttonwidth*minscreen)/pageres);
	}
	
	void ydashfun(float minscreen, float xdashval){
		ydashval = minscreen/xdashval;
	}
	
	void zfun () {
		zval =  xval*ydashval;
	}
	
	/// <summary>
	/// Order matters: ydashfun needs xdashval from xdashfun, and zfun needs both xval and ydashval.
	/// </summary>
	void buttoncalculations (float buttonwidth, float buttonheight, float pageres, float minscreen) {
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
		
	}

	/// <summary>
	/// These immediate-mode buttons run on every GUI event. next shows while clickCount &lt;
	/// totalBikes-1 and prev while clickCount &gt; 0. They step clickCount and slide Bikes as the
	/// nxt and prev arrows do.
	/// </summary>
	void OnGUI() { 	
	
		//cars
		if (clickCount < totalBikes-1 && GUI.Button(new Rect(Screen.width/1.15f,Screen.height/1.85f,Screen.width/15,Screen.width/15),"",next))
		{
			
			clickCount+=1;
			
			if (Bikes.transform.position.x == 0)
			{
				clickCount = 1;
				
			}
			
			
			if(Bikes.transform.position.x != -300)
			{
				print ("...............");
				iTween.MoveTo(Bikes, iTween.Hash("x", clickCount*-increase ,"time", 0.1));
				
			}
			
			
		}
		
		if (clickCount > 0 && GUI.Button(new Rect(Screen.width/9.2f,Screen.height/1.85f,Screen.width/15,Screen.width/15),"\t",prev))
		{
			
			
			if(Bikes.transform.position.x!= 0)
			{
				
				clickCount-=1;
				
				if(clickCount<1)
				{
					print("_______________");
					iTween.MoveTo(Bikes, iTween.Hash("x", clickCount*increase ,"time", 0.1));
					
				}
				else
				{
					print (clickCount);
					print ("/////////////////");
					iTween.MoveTo(Bikes, iTween.Hash("x", Bikes.transform.position.x + increase,"time", 0.1));
					
					
				}
				
				
			}
			else
			{
				
				
			}
			
		
		} 
}
}
