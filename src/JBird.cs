/*
 * Each physics step while silent, a roll of 998 or 999 out of 1000 plays a random clip that is
 * ready.
 */
using UnityEngine;
/// Make Some Birds Squawk ///
public class JBird : MonoBehaviour {
	public AudioClip[] sounds;
	private AudioSource audioSource;
	private static System.Random rnd = new System.Random();
	
	void Start () {
		audioSource = (AudioSource) GetComponent(typeof(AudioSource));
	}
	
	void FixedUpdate () {
		if(!audioSource.isPlaying)
		{
			int number = rnd.Next(1000);
			if(number > 997)
			{
				number = rnd.Next(sounds.Length);
				if(sounds[number].isReadyToPlay)
				audioSource.PlayOneShot(sounds[number]);
				
			}
		}
	}
}
