using UnityEngine;

/// <summary>
/// Race sounds: the 3-2-1 countdown beeps and the scrape while the bike touches a fence or rail.
/// Both play through this object's AudioSource at the saved "Sound" volume.
/// </summary>
public class sounds : MonoBehaviour {

	public AudioClip starting_sound;
	public AudioClip colission_sound;
	private AudioSource audio;

	void Awake () {
		audio = GetComponent<AudioSource> ();
	}

	public void play_starting_sound(float pitch)
	{
		audio.pitch = pitch;
		audio.PlayOneShot (starting_sound, PlayerPrefs.GetFloat ("Sound"));
	}

	/// <summary>
	/// Called every physics step while scraping, so the looped scrape starts only once.
	/// </summary>
	public void play_colission_sound()
	{
		if (!audio.isPlaying)
		{
			audio.clip = colission_sound;
			audio.pitch = 1f;
			audio.loop = true;
			audio.volume = PlayerPrefs.GetFloat ("Sound");
			audio.Play ();
		}
	}

	public void stop_colission_sound()
	{
		audio.Stop ();
	}
}
