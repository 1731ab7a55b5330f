/*
 * Plays one-shot sound effects through the AudioSource on this object, reached through the static
 * Instance set in Start.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	// Use this for initialization
	public static SoundManager Instance;

	public AudioClip ButtonClip,GearChnageSound,Hitsound,LevelCompleteSound,LevelFailedSound,CountDownSound;

	void Start () {
		Instance = this;
	}
	public void OnButtonClickPlaySound()
	{
		// PlayOneShot lets repeated clicks overlap instead of cutting each other off.
		audio.PlayOneShot (ButtonClip);
	}

	public void OnHitSound()
	{
		audio.PlayOneShot (Hitsound);
	}

	public void OnGearChangeSound()
	{
		audio.PlayOneShot(GearChnageSound);
	}

	public void OnLevelCompleteSound()
	{
		audio.PlayOneShot(LevelCompleteSound);
	}

	public void OnLevelFaildSound() 
	{
		audio.PlayOneShot(LevelFailedSound);
	}

	public void OnCountDownSound() 
	{
		audio.PlayOneShot (CountDownSound);
	}
}
