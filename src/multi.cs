/*
 * Touch-driven steering wheel plus pedal flags. OnGUI draws texture rotated by the static angle. A
 * touch that begins inside this object's GUITexture drags that angle around pivot, and lifting the
 * touch resets it. Update raises isacc, isbrak and isrev from raycast hits and clears them only
 * once no finger is on screen.
 */
using UnityEngine;

public class multi : MonoBehaviour {
	
	public Vector2 size = new Vector2(128, 128);
	Vector2 pos = new Vector2(0, 0);
	public Texture2D texture;
	public static float angle;
	public static float tiltvalue = 0;
	Rect rect;
	Vector2 pivot;
	public Vector2 guiMouse;
	bool rotating;
	float initialMouseAngle;
	bool istouch;
	
	public static bool isacc;
	public static bool isbrak;
	public static bool isrev;
	
	
	void Start ()
	{
		UpdateSettings ();

	}
	/// <summary>
	/// rect is size centred on localPosition, read as GUI pixels, and pivot is its centre; OnGUI
	/// redoes this on every call in the editor, so inspector edits show.
	/// </summary>
	void UpdateSettings()
	{
		pos = new Vector2(transform.localPosition.x, transform.localPosition.y);
		rect = new Rect(pos.x - size.x * 0.5f, pos.y - size.y * 0.5f, size.x, size.y);
		pivot = new Vector2(rect.xMin + rect.width * 0.5f,rect.yMin + rect.height * 0.5f);
	}
	void OnGUI()
	{
		
		if (Application.isEditor)
			UpdateSettings ();
				
			foreach(Touch touch in Input.touches)
			{
			if (touch.phase == TouchPhase.Began)
				{
		
				
				
				if(guiTexture.GetScreenRect().Contains(touch.position))
				{
				Vector2 tmp = touch.position;
				// Touch y grows upward and GUI y downward, so y is flipped before comparing with
				// pivot.
				tmp.y = Screen.height - tmp.y;
				Vector2 m =tmp - pivot;
				// Subtracting the current angle stores the grab offset, so the wheel does not jump
				// when grabbed off-centre.
				initialMouseAngle = Mathf.Atan2(m.y,m.x) - angle * Mathf.Deg2Rad;
				rotating = true;
				}
				}
			else if (touch.phase == TouchPhase.Moved)
			{
			
			
				
							
				if (rotating)
				{
				guiMouse = new Vector2(touch.position.x, Screen.height - touch.position.y);
				Vector2 m =guiMouse - pivot;
				angle = (Mathf.Atan2(m.y,m.x) - initialMouseAngle) * Mathf.Rad2Deg;
				print ("value of angle" + angle);
				}
				
			}
			else if (touch.phase == TouchPhase.Ended)
			{
				angle = 0.1f;
				
				rotating = false;
			}
			
			
			// The matrix is restored so the rotation touches only this texture; the draw runs once
			// per touch, so nothing is drawn with no finger down.
			Matrix4x4 matrixBackUp = GUI.matrix;
			GUIUtility.RotateAroundPivot(angle,pivot);
			GUI.DrawTexture(rect,texture);
			GUI.matrix = matrixBackUp;
			

	}
		


		
	}
	
	void Update()
	{
		if (Input.touches.Length <= 0) 
		{
			isacc = false;
			isbrak = false;
			isrev = false;
		}
		else
		{
			for (int i = 0; i < Input.touchCount; ++i) 
			{
				
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
				if (Physics.Raycast(ray, out hit))
				{
					if(hit.collider.name == "Drive")
					{
						if(Input.GetTouch(i).phase == TouchPhase.Began)
						{
							isacc = true;
						}
					}
				}
				
				// On a miss Raycast leaves hit at its default, so collider is null.
				if(hit.collider != null && hit.collider.name == "brake")
				{
					if(Input.GetTouch(i).phase == TouchPhase.Began)
					{
						isbrak = true;
					}
				}
				
				if(hit.collider != null && hit.collider.name == "Gear" )
				{
					// Set in any phase, not only Began.
					isrev = true;
					
				}

							

		}
	}
		
		}
	

}
