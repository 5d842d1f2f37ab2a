/*
 * Gives a clicked menu object a quick fade-out-and-back flash, then 0.4 seconds later runs the
 * action picked by the object's name: loading a scene, showing more games, or flipping the
 * steering side through Steersetting.
 */
using System.Collections.Generic;
using UnityEngine;

public class Onbtnclick : MonoBehaviour
{
	private int nextlevel;

	private static Dictionary<string, int> bb;

	private void Start ()
	{
		this.nextlevel = JControlledCar.currentlevel;
	}

	private void OnMouseDown ()
	{
		iTween.FadeTo (base.gameObject, iTween.Hash (new object[] {
			"alpha",
			0.1,
			"time",
			0.05f
		}));
		
		iTween.FadeTo (base.gameObject, iTween.Hash (new object[] {
			"alpha",
			1,
			"time",
			0.1f,
			"delay",
			0.2f
		}));
		// The 0.4-second delay lets both fades finish (the second ends at 0.2 + 0.1 = 0.3 seconds)
		// before the action runs; Invoke finds callbtns by its string name.
		base.Invoke ("callbtns", 0.4f);
	}

	private void callnext ()
	{
		Application.LoadLevel ("TruckSelection");
	}





	private void callbtns ()
	{
		switch (name) {
			case "achivementbtn":
				break;

			case "leaderboardbtn":
				break;

			case "moregamesbtn":
				IntegerAdsManager.Instance.ShowMoreGames();

				break;
			case "steeringnext":
				iTween.FadeTo (base.gameObject, iTween.Hash (new object[] {
					"alpha",
					0.1,
					"time",
					0.05f
				}));
			
				iTween.FadeTo (base.gameObject, iTween.Hash (new object[] {
					"alpha",
					1,
					"time",
					0.1f,
					"delay",
					0.2f
				}));
				// Repeats the flash, then loads TruckSelection 0.3 seconds later through callnext.
				base.Invoke ("callnext", 0.3f);
				break;

			case "steerhomebtn":
				Application.LoadLevel ("Menu");
				break;

			case "steeringbtn":
				// Needs Steersetting.mee, which is set only in a Steersetting's Start.
				Steersetting.mee.ChangeTheDamnSprite ();

				break;

			case "campos":
				print ("camposcamposcampos");

				break;

			case "playbtn":
				break;

			case "settingsbtn":
				break;

			case "storebtn":
				break;

			case "homebtn":
				break;

			case "backboardbig1":
				print ("you clicked on homebtn");
				Application.LoadLevel ("LEVEL1");
				break;

			case "buybtn":
				break;

			case "buybtn1":
				break;

			case "buybtn2":
				break;
		}		
	}
}
