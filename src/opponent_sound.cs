/*
 * Drives an opponent's engine sound from the speed of the parent hoMove. It also plays clips on
 * two optional sources, but only when the saved sound level is high enough. The pitch divisor
 * steps up and down by 15, like gear changes.
 */
using UnityEngine;

public class opponent_sound : MonoBehaviour {

	hoMove hm;
	public GameObject Engine_sound_obj;
	AudioSource Engine_sound;
	int val;
	bool sound_down_flag;


	public GameObject action_sound;
	AudioSource action_source;
	public AudioClip[] clip;

	public GameObject game_play_sound;
	AudioSource game_play_source;
	public AudioClip[] game_play_clip;

	/// <summary>
	/// Static handle, set in Start; if several opponents exist, the last one to start wins.
	/// </summary>
	public static opponent_sound oppSound;
	// Use this for initialization
	void Start () {
		hm = transform.parent.GetComponent<hoMove> ();
		val = 15;
		sound_down_flag = false;

		Engine_sound = Engine_sound_obj.GetComponent<AudioSource> ();
		if (action_sound != null) {
			action_source = action_sound.GetComponent<AudioSource> ();
		}
		if (game_play_sound != null) {
			game_play_source = game_play_sound.GetComponent<AudioSource> ();
		}
		// Sound level × 30 must be at least 1, so levels below about 0.033 keep the engine silent.
		if (PlayerPrefs.GetFloat ("Sound",0f) * 30 >= 1) {
			Engine_sound.Play ();
		}
		oppSound = this;
	}
	
	// Update is called once per frame
	void Update () {
		play_engine_sound ();
	}

	void play_engine_sound()
	{
		// Example: speed 34 with val 15 gives pitch 2.27, which is above 2.25, so val becomes 30
		// and the next frame gives 1.13. Stepping down needs val of at least 55, so 60 returns to
		// 45, but 45 and 30 never step down.
		Engine_sound.pitch = hm.speed / val;
		// A stopped bike gives pitch 0, which is raised to 0.1.
		if (Engine_sound.pitch == 0) {
			Engine_sound.pitch = 0.1f;
		}
		if (Engine_sound.pitch > 2.25f) {
			sound_down_flag = true;
			val = val + 15;
		} else if(Engine_sound.pitch < 1.5f && sound_down_flag==true && val>=55) 
		{
			val = val - 15;
		}
	}

	public void play_action_sound(int i)
	{
		action_source.clip = clip [i];
		if (PlayerPrefs.GetFloat ("Sound",0) * 30 >= 1) {
			// A clip that is already playing is not restarted.
			if (!action_source.isPlaying) {
				action_source.Play ();
			}
		}
	}
	public void play_game_play_sound(int i)
	{
		game_play_source.clip = game_play_clip [i];
		if (PlayerPrefs.GetFloat ("Sound",0f) * 30 >= 1) {
			if (!game_play_source.isPlaying) {
				game_play_source.Play ();
			}
		}
	}
}
