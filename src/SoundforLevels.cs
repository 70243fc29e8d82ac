/*
 * Sets a bird level scene's background music once at start, then every frame mutes it or keeps it
 * playing according to the stored Sound key.
 */
using UnityEngine;

/// <summary>
/// Picks background music by build index: 2-6 eagle, 7-11 owl, 12-16 crow, 17-21 sparrow. Any other
/// index keeps the clip set in the inspector.
/// </summary>
public class SoundforLevels : MonoBehaviour 
{
	public AudioClip audioBirds;
	void Start()
	{
		// If no branch matches, the AudioSource keeps its inspector clip. For example, build index
		// 9 falls in 7 to 11 and gets owl_background.
		if(Application.loadedLevel == 2 || Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6)
		{
			// Resources.Load finds the clip by name under a Resources folder.
			audioBirds = (AudioClip)Resources.Load ("eagle_background",typeof(AudioClip));
			gameObject.GetComponent<AudioSource>().clip = audioBirds;
		}
		else if(Application.loadedLevel == 7 || Application.loadedLevel == 8 || Application.loadedLevel == 9 || Application.loadedLevel == 10 || Application.loadedLevel == 11)
		{
			audioBirds = (AudioClip)Resources.Load ("owl_background",typeof(AudioClip));
			gameObject.GetComponent<AudioSource>().clip = audioBirds;
		}
		else if(Application.loadedLevel == 12 || Application.loadedLevel == 13 || Application.loadedLevel == 14 || Application.loadedLevel == 15 || Application.loadedLevel == 16)
		{
			audioBirds = (AudioClip)Resources.Load ("crow_background",typeof(AudioClip));
			gameObject.GetComponent<AudioSource>().clip = audioBirds;
		}
		else if(Application.loadedLevel == 17 || Application.loadedLevel == 18 || Application.loadedLevel == 19 || Application.loadedLevel == 20 || Application.loadedLevel == 21)
		{
			audioBirds = (AudioClip)Resources.Load ("sparrows_background",typeof(AudioClip));
			gameObject.GetComponent<AudioSource>().clip = audioBirds;
		}
		
	}
	
	void Update()
	{
		// A stored 0, or a missing key, unmutes the source and restarts it if it has stopped. Any
		// other value mutes it without stopping playback.
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			audio.mute = false;
			if(!audio.isPlaying)
			{
				audio.Play();
			}
		}
		else
		{
			audio.mute = true;
		}		
	}
}
