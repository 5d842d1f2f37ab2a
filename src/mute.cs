/*
 * The sound button: a tap flips mute1 and silences the listener, or gives its sound back unless
 * time is stopped (the pause page's close button restores it then).
 */
using UnityEngine;

public class mute : MonoBehaviour {
	public static bool mute1;

	void OnMouseDown () {
		mute1 = !mute1;
		if (mute1) AudioListener.volume = 0.0f;
		else if (Time.timeScale != 0) AudioListener.volume = 1.0f;
	}
}
