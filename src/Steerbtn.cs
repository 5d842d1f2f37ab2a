/*
 * Handles clicks on four steering-wheel choices and a next button, branching on the clicked
 * object's name. A click on steer1 to steer4 stores the choice number in static SELECTEDSTEER for
 * other code to read. It also shows the patch object at a fixed position for that choice and turns
 * the chosen steer object to z 90, then 0.2 seconds later to z -90. factnextbtn loads
 * TruckSelection.
 */
using UnityEngine;

public class Steerbtn : MonoBehaviour
{
	/// <summary>
	/// Holds 1 to 4 after a choice and stays 0 until a steer is clicked, since a static int starts
	/// at zero and nothing here resets it.
	/// </summary>
	public static int SELECTEDSTEER;
	public GameObject patch;
	private int nextlevel;
	public static int unlocklevel;
	private int goodsscore;
	public static int levelscore;
	private int timebonus;

	public GameObject steer1;
	public GameObject steer2;
	public GameObject steer3;
	public GameObject steer4;

	void Start ()
	{
		// The patch stays hidden until the first choice; each later choice shows it again and
		// moves it.
		this.patch.gameObject.SetActive (false);
	}

	void rotateIn1 ()
	{
		iTween.RotateTo (this.steer1.gameObject, iTween.Hash (new object[] {"x", 0, "y", 0, "z", 90}));
	}

	void rotateOut1 ()
	{
		iTween.RotateTo (this.steer1.gameObject, iTween.Hash (new object[] {"x", 0, "y", 0, "z", -90}));
	}

	void rotateIn2 ()
	{
		iTween.RotateTo (this.steer2.gameObject, iTween.Hash (new object[] {"x", 0, "y", 0, "z", 90}));
	}

	void rotateOut2 ()
	{
		iTween.RotateTo (this.steer2.gameObject, iTween.Hash (new object[] {"x", 0, "y", 0, "z", -90}));
	}

	void rotateIn3 ()
	{
		iTween.RotateTo (this.steer3.gameObject, iTween.Hash (new object[] {"x", 0, "y", 0, "z", 90}));
	}

	void rotateOut3 ()
	{
		iTween.RotateTo (this.steer3.gameObject, iTween.Hash (new object[] {"x", 0, "y", 0, "z", -90}));
	}

	void rotateIn4 ()
	{
		iTween.RotateTo (this.steer4.gameObject, iTween.Hash (new object[] {"x", 0, "y", 0, "z", 90}));
	}

	void rotateOut4 ()
	{
		iTween.RotateTo (this.steer4.gameObject, iTween.Hash (new object[] {"x", 0, "y", 0, "z", -90}));
	}

	void OnMouseDown ()
	{
		if (base.gameObject.name == "steer1") {
			Steerbtn.SELECTEDSTEER = 1;
			this.patch.gameObject.SetActive (true);
			this.patch.transform.position = new Vector3 (3.732554f, 2.219355f, -0.3408355f);
			// rotateIn and rotateOut are looked up by string name through Invoke, so the compiler
			// does not catch a renamed method here.
			base.Invoke ("rotateIn1", 0f);
			base.Invoke ("rotateOut1", 0.2f);
		}

		if (base.gameObject.name == "steer2") {
			Steerbtn.SELECTEDSTEER = 2;
			this.patch.gameObject.SetActive (true);
			this.patch.transform.position = new Vector3 (6.623794f, 2.219355f, -0.3408355f);
			base.Invoke ("rotateIn2", 0f);
			base.Invoke ("rotateOut2", 0.2f);
		}

		if (base.gameObject.name == "steer3") {
			Steerbtn.SELECTEDSTEER = 3;
			this.patch.gameObject.SetActive (true);
			this.patch.transform.position = new Vector3 (3.807655f, -0.3727344f, -0.3408355f);
			base.Invoke ("rotateIn3", 0f);
			base.Invoke ("rotateOut3", 0.2f);

		}

		if (base.gameObject.name == "steer4") {
			Steerbtn.SELECTEDSTEER = 4;
			this.patch.gameObject.SetActive (true);
			this.patch.transform.position = new Vector3 (6.699459f, -0.3727344f, -0.3408355f);
			base.Invoke ("rotateIn4", 0f);
			base.Invoke ("rotateOut4", 0.2f);

		}

		if (base.gameObject.name == "factnextbtn") {
			Application.LoadLevel ("TruckSelection");
		}
	}
}
