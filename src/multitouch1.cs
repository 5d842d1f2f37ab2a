/*
 * Reads drive controls each frame. Update clears accelG and deAccelG, then passes every touch and
 * a held mouse to MovementControl. That method sets them when a point lands in the GDrivee or
 * Gbrake rects, toggles gearG inside Ggear, and marks steering inside rect. The arrow keys also
 * set accelG and deAccelG, and all three flags are public statics.
 */
using UnityEngine;

public class multitouch1 : MonoBehaviour {
	
	public Vector2 size = new Vector2(128, 128);
	Vector2 pos = new Vector2(0, 0);
	public GUITexture texture;
	public static float angle;
	Rect rect;
	Vector2 pivot;
	public static bool deAccelG;
	public static bool gearG;
	public static bool accelG = false;
	public GUITexture Gbrake;
	public GUITexture GDrivee;
	public GUITexture Ggear;
	
	public bool DriveBackwards;
	public bool Drive;
	
	bool rotating;
	float initialMouseAngle;
	bool steertouch;
	int BTouchCount;
	bool Released;
	
	
	private void MovementControl(Vector2 position)
	{
		
		if (GDrivee.GetScreenRect().Contains(position))
		{
			accelG = true;
			print ("accelaration");
			
		}
		
		if (Gbrake.GetScreenRect().Contains(position))
		{
			deAccelG = true;
			print ("deaccelaration");
			
		}
		if (Ggear.GetScreenRect().Contains(position))
		{
			// Toggles once a press: only for the first point inside after a frame with none, so a
			// held finger, or a touch and its mouse copy, keep the gear.
			BTouchCount++;
			if(Released && gearG==false)
			{
				gearG = true;
			}
		
			else if (Released && gearG == true)
			{
				gearG = false;
			}
			Released = false;
		}

		
		
		if (rect.Contains(position))
		{
			steertouch = true;
			print ("steer touch" + steertouch);
		}
	}
	
	// Use this for initialization
	void Start () {
		// gearG is static and keeps its value across scenes, so it is reset here.
		gearG = false;
		Released = true;
		UpdateSettings ();
	
		GDrivee.pixelInset = new Rect(0f, 0f, Screen.width/12, Screen.width/12);
		Gbrake.pixelInset = new Rect(0f, 0f, Screen.width/12, Screen.width/12);
		Ggear.pixelInset = new Rect(0f, 0f, Screen.width/12, Screen.width/12);
	
	}
	void UpdateSettings()
	{
		// Vertically centred on the screen, so the same rect fits both bottom-up touch positions
		// and top-down GUI coordinates.
		pos = new Vector2(Screen.width/8, Screen.height/2);
		rect = new Rect(pos.x - size.x * 0.5f, pos.y - size.y * 0.5f, size.x, size.y);
		pivot = new Vector2(rect.xMin + rect.width * 0.5f,rect.yMin + rect.height * 0.5f);
	}

	
	void OnGUI()
	{
		
		if (Application.isEditor)
			UpdateSettings ();
		

		if(steertouch == true)
			{
			Matrix4x4 matrixBackUp = GUI.matrix;
			GUIUtility.RotateAroundPivot(angle,pivot);
			GUI.matrix = matrixBackUp;
			
		}
	}
	
	void Update()
	{
		print ("value of gear" + gearG);
		// Cleared first so each flag is true only in a frame where something is pressing.
		accelG = false;
		deAccelG = false;
		BTouchCount = 0;
		
		
		Input.multiTouchEnabled =true;
		for (int fingerIndex = 0; fingerIndex < Input.touchCount; fingerIndex++)
		{
			MovementControl(Input.touches[fingerIndex].position);
		}
		
		if (Input.GetMouseButton(0)) 
		{
			MovementControl(Input.mousePosition);
		}
		Released = BTouchCount == 0;
		
		if (Input.GetKey(KeyCode.UpArrow))
		{
			accelG = true;
			print ("SpaceGotPressed");
		}

		if (Input.GetKey(KeyCode.DownArrow))
		{
			deAccelG = true;
			print ("SpaceGotPressed");
		}

		
		}
	}
