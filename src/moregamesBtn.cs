/*
 * Hides MgamesCamer on wake, shows it again after timeDealyToShow seconds, and opens more games on
 * click.
 */
using UnityEngine;

public class moregamesBtn : MonoBehaviour {

	GameObject count;
	GUIText countext;
	GUITexture notification;
	
	public GameObject MgamesCamer;
	public float timeDealyToShow = 2;

	void Awake () {
	
		MgamesCamer.SetActive(false);
		Invoke("reactiveIt", timeDealyToShow);
	}
	void reactiveIt () {
		MgamesCamer.SetActive(true);
	}
	void OnMouseDown(){
		print ("openMoregames");
		IntegerAdsManager.Instance.ShowMoreGames();
	}
}
