/*
 * Stores the left/right steering choice in PlayerPrefs under "SteerSelection", defaulting to
 * "Right", and shows the object opposite the stored side; ChangeTheDamnSprite flips both the
 * stored value and the shown object.
 */
using UnityEngine;

public class Steersetting : MonoBehaviour
{
	public GameObject rightsteer;
	public GameObject leftsteer;
	public static Steersetting mee;

	public static string SteerSelection = "SteerSelection";

	private void Start ()
	{
		// Other scripts reach this instance through mee, so it is null until Start has run.
		Steersetting.mee = this;
	
		if (!PlayerPrefs.HasKey (Steersetting.SteerSelection)) {
			PlayerPrefs.SetString (Steersetting.SteerSelection, "Right");
		}
		if (PlayerPrefs.GetString (Steersetting.SteerSelection) == "Right") {
			this.rightsteer.SetActive (false);
			this.leftsteer.SetActive (true);
		} else {
			this.rightsteer.SetActive (true);
			this.leftsteer.SetActive (false);
		}
	}

	public void ChangeTheDamnSprite ()
	{
		if (PlayerPrefs.GetString (Steersetting.SteerSelection) == "Right") {
			PlayerPrefs.SetString (Steersetting.SteerSelection, "Left");
			this.rightsteer.SetActive (true);
			this.leftsteer.SetActive (false);
			
		} else {
			PlayerPrefs.SetString (Steersetting.SteerSelection, "Right");
			this.rightsteer.SetActive (false);
			this.leftsteer.SetActive (true);
			
		}
	}
}
