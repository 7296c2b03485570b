using UnityEngine;

/// <summary>
/// The "menu" scene's sound player for the selection screens. Each clip plays at the saved
/// "Sound" volume, as newMenu's clickFtn does.
/// </summary>
public class ToGameMode : MonoBehaviour {

	public static ToGameMode instance;
	public static bool once;
	public AudioClip click;
	public AudioClip woosh;
	public AudioClip purch;
	private AudioSource audio;

	void Awake () {
		instance = this;
		audio = GetComponent<AudioSource> ();
	}

	public void clickFtn()
	{
		audio.PlayOneShot (click, PlayerPrefs.GetFloat("Sound"));
	}

	public void wooshSoundFtn()
	{
		audio.PlayOneShot (woosh, PlayerPrefs.GetFloat("Sound"));
	}

	public void purchSoundFtn()
	{
		audio.PlayOneShot (purch, PlayerPrefs.GetFloat("Sound"));
	}
}
