/*
 * Plays UI and game sounds through the first AudioSource, reached through the static Static
 * instance set in Start. Each clip goes through swithAudioSources, which stops whatever is playing
 * and plays the new clip once.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{

	public AudioClip BtnSound;
	public AudioClip BackSound;
	public AudioClip EngineSound;
	public AudioClip LevComptSound;
	public AudioClip HornSound;
	public AudioClip CheckPointSound;

	public static SoundController Static;
	public AudioSource[] audioSources;


	void Start()
	{
		Static = this;
	}

	public void PlayButtonClickSound()
	{
		audioSources[0].Stop();
		swithAudioSources(BtnSound);
	}

	public void playBackSound()
	{
		audioSources[0].Stop();
		swithAudioSources(BackSound);
	}
	public void playOnCheckPointSound()
	{
		audioSources[0].Stop();
		swithAudioSources(CheckPointSound);
	}

	public void PlayStartEngineSound()
	{		
		swithAudioSources(EngineSound);
	}


	public void PlayLevlComptSound()
	{	
		swithAudioSources(LevComptSound);
	}

	public void PlayHornSound()
	{		
		swithAudioSources(HornSound);
	}

	public void PlayStarsSound()
	{		
		swithAudioSources(BtnSound);
	}

	void swithAudioSources(AudioClip clip)
	{
		// Sound plays only while the listener is not paused and the "VSound" preference is 0,
		// which is also its value when it was never saved.
		if (!AudioListener.pause && PlayerPrefs.GetInt ("VSound") == 0) {
			if (audioSources [0].isPlaying) {
				audioSources [0].Stop ();			
				audioSources [0].PlayOneShot (clip);
			} else {
				audioSources [0].PlayOneShot (clip);
			}
		}

	}
}
