/*
 * Drives the accelerate and brake touch buttons during play: Update clears the static accelG and
 * deAccelG flags every frame, then sets them again from any touch or held mouse press over a
 * button, or from the arrow keys, so they stay true only on frames where input is held. Start
 * places both buttons on the left or right according to the saved steering choice, then finds the
 * control group by name and hides it; presses count only once something reactivates that group.
 */
using UnityEngine;
 
 
public class multitouch : MonoBehaviour
{
    public GUITexture Gbrake;
    public GUITexture GDrivee;
	
	private GameObject gearsetup;
 
    public bool DriveBackwards;
    public bool Drive;

	private int BTouchCount =0;
	 
	private bool Released=false;
	/// <summary>
	/// Static so other code can read the current input without a reference to this component; only
	/// one value is shared across all instances.
	/// </summary>
	public  static bool accelG;
	public  static bool deAccelG;
	public  static bool gearG;
	
	public static GameObject controls;
	
	
	
	
	 void MovementControl(Vector2 position)
	{
		if(controls.activeInHierarchy)
		{
			// Presses are ignored while JControlledCar.isTryagainShowing is true.
			if(GDrivee.GetScreenRect().Contains(position) && !JControlledCar.isTryagainShowing)
			{
				
				// Press feedback: the scale snaps to -0.01, shrinking the button by one percent of
				// the screen, then returns to zero after a delay, back to its pixel-inset size.
				iTween.ScaleTo(GDrivee.gameObject, iTween.Hash("x", -.01f, "y", -.01f, "time", 0));
				iTween.ScaleTo(GDrivee.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", .1f, "delay", 1));
				accelG=true;
				print ("accelaration");
				
			}
			
			if(Gbrake.GetScreenRect().Contains(position) && !JControlledCar.isTryagainShowing)
			{
				iTween.ScaleTo(Gbrake.gameObject, iTween.Hash("x", -.01f, "y", -.01f, "time", 0));
				iTween.ScaleTo(Gbrake.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", .1f, "delay", .8f));
				deAccelG=true;
				print ("deaccelaration");
				
			}
		}
	}
	
 
	void Start()
	{
		
		gearG=false;
		// Both buttons share the brake's current y and z, so they stay in one row; only x changes
		// with the steering side.
		if(PlayerPrefs.GetString(Steersetting.SteerSelection)=="Right")
	     {
		   Gbrake.transform.localPosition= new Vector3(0.72f,Gbrake.transform.localPosition.y,Gbrake.transform.localPosition.z);
           GDrivee.transform.localPosition =new Vector3(0.85f,Gbrake.transform.localPosition.y,Gbrake.transform.localPosition.z);
	     }
	     else
	     {
		   Gbrake.transform.localPosition= new Vector3(0.05f,Gbrake.transform.localPosition.y,Gbrake.transform.localPosition.z);
           GDrivee.transform.localPosition =new Vector3(0.18f,Gbrake.transform.localPosition.y,Gbrake.transform.localPosition.z);
	     
	     }
		
		
		// The group is hidden right after it is found, so MovementControl ignores every press
		// until it is activated.
		controls=GameObject.Find("NewPlayareabtns");
		controls.SetActive(false);
		
	}
 
	void Update() 
	{
		accelG=false;
		deAccelG=false;
		
        Input.multiTouchEnabled = true;

        // Every active touch is checked, so accelerating and braking can both be held at once.
        for(int i =0; i< Input.touchCount;i++)
		{
			MovementControl(Input.touches[i].position);
			
		}
		
		// GetMouseButton stays true while the button is held, unlike the menu's press-only check,
		// so holding keeps the flag set frame after frame.
		if(Input.GetMouseButton(0)) 
		{
			
			MovementControl(Input.mousePosition);
		}
		if (Input.GetKey(KeyCode.UpArrow))
		accelG=true;
		if (Input.GetKey(KeyCode.DownArrow))
		deAccelG=true;
		
}
 
	
	

	
    void OnMouseDrag()
	{
		
	}
	
	
	
	
	
 
}
