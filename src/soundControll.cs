using UnityEngine;

/// <summary>
/// Level sound beside GamePlay: applies the saved sound state at level start, mutes and unmutes on
/// pause and resume, and plays the impact sound.
/// </summary>
public class soundControll : MonoBehaviour {
	public AudioClip impactClip;
	bool muted;

	// Applies the saved sound state and starts the level's sound.
	public void sound_(){
		AudioListener.pause = PlayerPrefs.GetInt("soundOnOff") == 1;
		AudioListener.volume = PlayerPrefs.GetFloat("VolumeLevel");
		muted = false;
		GetComponent<AudioSource>().Play();
	}
	// Each call turns the game's sound off, or back on as the saved state says.
	public void muteSound(){
		muted = !muted;
		AudioListener.pause = muted || PlayerPrefs.GetInt("soundOnOff") == 1;
	}
	public void collisionImpact(){
		GetComponent<AudioSource>().PlayOneShot(impactClip);
	}
}
