/*
 * Turns a press-and-release on this object into a swipe that moves the gear texture over the
 * gearset texture and sets the static swipegear and park flags that other scripts can read. The
 * mouse handlers record the end points, and Update compares them every frame, so the last swipe is
 * reapplied until the next press.
 */
using UnityEngine;

public class swipe1 : MonoBehaviour {

	public GUITexture gear;
	public GUITexture gearset;
	private bool isclicked;
	private Vector2 pos1;
	private Vector2 pos2;
	bool isdown;
	bool isright;
	bool isup;
	public static bool swipegear;
	public static bool park;

	// Use this for initialization
	void Start () 
	{
		gearset.pixelInset = new Rect(0,0,(Screen.width/7), ((Screen.width/5.5f)));
		gear.pixelInset=new Rect(gearset.pixelInset.x, -(gearset.pixelInset.height/500),(Screen.width/15), (Screen.width/15));
		swipegear = true;
		park=false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The threshold is 80 pixels: pressing at x=300 and releasing at x=180 gives 120, a left
		// swipe. Horizontal swipes are skipped while the gear is up, and vertical ones while it is
		// right.
		if(pos1.x-pos2.x>80 && isup==false)
		{
			print("left swipe");
			gear.pixelInset = new Rect((-gearset.pixelInset.width/50),-(((gearset.pixelInset.height/500))*2),(Screen.width/15), (Screen.width/15));
			isright = false;
			park=false;
		}
		if(pos1.x-pos2.x<-80 && isup==false)
		{
			print("right");
			gear.pixelInset = new Rect((gearset.pixelInset.width/2),-(((gearset.pixelInset.height/500))*2),(Screen.width/15), (Screen.width/15));
			isright = true;
			park=true;
		}
		if(pos1.y-pos2.y>80 && isright==false )
		{
			print("down swipe");
			gear.pixelInset = new Rect(gear.pixelInset.x,-((gearset.pixelInset.height/500)*2),(Screen.width/15), (Screen.width/15));
			isdown=true;
			isup=false;
			swipegear=true;
         }
		if(pos1.y-pos2.y<-80 && isright==false)
		{
			print("up");
			gear.pixelInset = new Rect(gear.pixelInset.x,(gearset.pixelInset.height/1.5f),(Screen.width/15), (Screen.width/15));
			isup=true;
			isdown=false;
			swipegear=false;
		}
		print("park"+park);
	}
	void OnMouseDown()
	{
		isclicked=true;
		pos1=Input.mousePosition;
		// With both points equal, every difference stays zero while the button is held, so nothing
		// fires until release.
		pos2=Input.mousePosition;
	}
	void OnMouseUp()
	{
		isclicked =false;
		pos2=Input.mousePosition;
	}
}
