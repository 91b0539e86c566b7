/*
 * Shared click-sound player reached through Instance; each clip replaces and restarts the last,
 * and a null clip or missing AudioSource does nothing.
 */
using UnityEngine;

public class MainMenu_ButtonAudio : MonoBehaviour {

	public static MainMenu_ButtonAudio Instance;

	#region Init methods
	
	void Awake()
	{
		Instance = this;
	}
	#endregion

	public void PlayClip(AudioClip clip)
	{
		if(clip == null)
			return;

		if(audio) {
			audio.clip = clip;
			audio.Play();
		}
	}
}
