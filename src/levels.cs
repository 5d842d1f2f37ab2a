/*
 * Draws a level-select grid of ten buttons and loads the chosen level's scene only if enough
 * levels are unlocked. The unlocked count is read from PlayerPrefs once in Start, so a change made
 * while this scene is open shows only after it is reloaded. Scene names follow the "LEVEL" plus
 * number pattern also used by the fail screen's replay.
 */
using UnityEngine;

public class levels : MonoBehaviour {
	int levelcompletecheck1;

	// Use this for initialization
	void Start () {
		// GetInt returns 0 when the key is missing; in that case only level 1 opens.
		levelcompletecheck1 = PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs);
		

	}
	
	// Update is called once per frame
	void Update () {
	

	}
	void OnGUI(){
		
		// The layout is three columns at 1/6, 1/3 and 1/2 of the width and rows at height/8, /3.5
		// and /2.25, with level 10 alone in the middle column at height/1.6. Every button is one
		// eighth of the screen in each dimension.
		Rect Level1 = new Rect (Screen.width/6, Screen.height/8, Screen.width/8, Screen.height/8);
		Rect Level2 = new Rect (Screen.width/3, Screen.height/8, Screen.width/8, Screen.height/8);
		Rect Level3 = new Rect (Screen.width/2, Screen.height/8, Screen.width/8, Screen.height/8);
		
		Rect Level4 = new Rect (Screen.width/6, Screen.height/3.5f, Screen.width/8, Screen.height/8);
		Rect Level5 = new Rect (Screen.width/3, Screen.height/3.5f, Screen.width/8, Screen.height/8);
		Rect Level6 = new Rect (Screen.width/2, Screen.height/3.5f, Screen.width/8, Screen.height/8);
		
		Rect Level7 = new Rect (Screen.width/6, Screen.height/2.25f, Screen.width/8, Screen.height/8);
		Rect Level8 = new Rect (Screen.width/3, Screen.height/2.25f, Screen.width/8, Screen.height/8);
		Rect Level9 = new Rect (Screen.width/2, Screen.height/2.25f, Screen.width/8, Screen.height/8);

		Rect Level10 = new Rect (Screen.width/3, Screen.height/1.6f, Screen.width/8, Screen.height/8);

		// Level 1 has no unlock check and always loads.
		if (GUI.Button (Level1,"LEVEL 1")) {
			Application.LoadLevel ("LEVEL1");
		}
		if (GUI.Button (Level2,"LEVEL 2")) {
			// For integers, this test and the ones below amount to "count is at least n". For
			// example, a stored 4 opens levels 1 to 4, and a press on 5 or higher does nothing.
			if(levelcompletecheck1>1 || levelcompletecheck1==2)
			{
				Application.LoadLevel ("LEVEL2");
			}
		}
		if (GUI.Button (Level3,"LEVEL 3")) {
			if(levelcompletecheck1>2 || levelcompletecheck1==3)
			{
				Application.LoadLevel ("LEVEL3");
			}
		}
		if (GUI.Button (Level4,"LEVEL 4")) {
			if(levelcompletecheck1>3 || levelcompletecheck1==4)
			{
				Application.LoadLevel ("LEVEL4");
			}
		}
		
		if (GUI.Button (Level5,"LEVEL 5")) {
			if(levelcompletecheck1>4 || levelcompletecheck1==5)
			{
				Application.LoadLevel ("LEVEL5");
			}
		}
		
		if (GUI.Button (Level6,"LEVEL 6")) {
			if(levelcompletecheck1>5 || levelcompletecheck1==6)
			{
				Application.LoadLevel ("LEVEL6");
			}
		}
		
		if (GUI.Button (Level7,"LEVEL 7")) {
			if(levelcompletecheck1>6 || levelcompletecheck1==7)
			{
				Application.LoadLevel ("LEVEL7");
			}
		}
		
		if (GUI.Button (Level8,"LEVEL 8")) {
			if(levelcompletecheck1>7 || levelcompletecheck1==8)
			{
				Application.LoadLevel ("LEVEL8");
			}
		}
		
		if (GUI.Button (Level9,"LEVEL 9")) {
			if(levelcompletecheck1>8 || levelcompletecheck1==9)
			{
				Application.LoadLevel ("LEVEL9");
			}
		}
		
		
		if (GUI.Button (Level10,"LEVEL 10")) {
			if(levelcompletecheck1>9 || levelcompletecheck1==10)
			{
				Application.LoadLevel ("LEVEL10");
				
			}
		}
	}
}
