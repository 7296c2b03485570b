/*
 * Runs the main menu: restores music and sound volumes from PlayerPrefs into their audio sources
 * and dot indicators, routes Escape to whichever dialog is open, and starts the next scene behind
 * a loading screen. Music has ten steps stored as step divided by 10; sound has ten steps stored
 * as step divided by 30, and the stored sound value also sets the volume of the UI clicks. Ads are
 * requested only while the ads_free preference is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class newMenu : MonoBehaviour
{

	public GameObject freeCash;
	
	public GameObject quitDlg;
 
	public GameObject settingDlg;
 
	public GameObject menuUI;

	public GameObject music_obj;
	public GameObject bikeSounObj;
	public GameObject sound_OBJ;
	public GameObject enterNameObj;
 
	 
	public GameObject backloading;
	public GameObject loadingScreen;
	public GameObject freeVideoDialog; 
	public GameObject noad;

	public static newMenu instance;
	
	Color tempColor;
	float volumeFloat;
	public AudioClip click;
	public AudioClip guiAudio;
	public AudioClip wooshAudio;
	private AudioSource audio;

	public float musicVolume;
	public float soundVolume;
	
	public Image[] musicDots;
	public Image[] soundDots;
	public static bool adOnce;
	public GameObject testImg;
	void Start () 
	{
		audio = GetComponent<AudioSource> ();
		 
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		instance = this;
		
		menuUI.SetActive (true);
		quitDlg.SetActive (false);

		// The first run seeds defaults: music 0.3 becomes 3 steps and sound 0.1 becomes 3 steps,
		// lighting three dots each.
		if (PlayerPrefs.GetString("firstSounds") != "yes")
		{
			music_obj.GetComponent<AudioSource> ().volume = musicVolume = 0.3f;
			musicVolume = musicVolume * 10;
			PlayerPrefs.SetFloat ("Music", musicVolume / 10); 
			int musicDotCount = (int)musicVolume;
			for (int i = 0; i < musicDotCount; i++) {
				musicDots [i].enabled = true;
			}

			sound_OBJ.GetComponent<AudioSource> ().volume = soundVolume = 0.1f;
			soundVolume = soundVolume * 30;
			PlayerPrefs.SetFloat ("Sound", soundVolume / 30);
			int soundDotCount = (int)soundVolume;
			for (int j = 0; j < soundDotCount; j++) {
				soundDots [j].enabled = true;
			}
			PlayerPrefs.SetString ("firstSounds", "yes");
			PlayerPrefs.Save ();
		}

		else {
			music_obj.GetComponent<AudioSource> ().volume = musicVolume = PlayerPrefs.GetFloat ("Music");
			musicVolume = musicVolume * 10;
			// The cast truncates, so a stored music value of 0.35 gives 3.5 and lights three dots.
			int dotCount = (int)musicVolume;

			for (int i = 0; i < dotCount; i++) 
			{
				musicDots [i].enabled = true;
			}
			
			sound_OBJ.GetComponent<AudioSource> ().volume = soundVolume = PlayerPrefs.GetFloat ("Sound");
			soundVolume = soundVolume * 30;
			dotCount = (int)soundVolume;
			for (int i = 0; i < dotCount; i++) 
			{
				soundDots [i].enabled = true;
			}
		}
		guiAudioFtn();
		
		// callAnim schedules itself again, so the cash animation replays every five seconds while
		// this object lives.
		Invoke("callAnim", 5);

		if (PlayerPrefs.GetInt("ads_free",0) == 0)
		{
			AdsManager.Instance.ShowBannerAtTop();
		}
	 
	}

	void callAnim()
	{
		freeCash.GetComponent<Animation>().Play("cashVibAnim");
			Invoke ("callAnim", 5);
	}

	void Update()
	{
		 
		// Escape is ignored while the name entry or loading screen is up; otherwise it closes the
		// open dialog or, from the bare menu, opens the quit dialog.
		if (Input.GetKeyUp(KeyCode.Escape) && !enterNameObj.activeSelf && !loadingScreen.activeSelf)
		{ 
 
			if (!quitDlg.activeInHierarchy  &&  !settingDlg.activeInHierarchy && !freeVideoDialog.activeInHierarchy)
			{

				QuitbtnFunc();
			}
 
			else if (!quitDlg.activeInHierarchy && !freeVideoDialog.activeInHierarchy && settingDlg.activeInHierarchy)
			{
				crossBtnFtn();
			}
			else if (!quitDlg.activeInHierarchy && freeVideoDialog.activeInHierarchy && !settingDlg.activeInHierarchy)
			{
				ClosefreeVideoDialog();
			}

			else
			{
				// Any other combination, including the quit dialog being open, closes the quit
				// dialog.
				nobtnFtn();
			}
		}
		
		// Keeps the menu hidden for as long as the loading screen stays active.
		if (loadingScreen.activeSelf)
		{ 
			menuUI.SetActive(false);
		}
	}

	public void sound_dec_Ftn()
	{
		if (soundVolume > 0)
		{
			soundVolume--;
			PlayerPrefs.SetFloat ("Sound", soundVolume / 30);
			sound_OBJ.GetComponent<AudioSource> ().volume = soundVolume / 30;

			for (int i = 0; i < soundVolume; i++)
			{
				soundDots [i].enabled = true;
			} 

			// Clears every dot from index 9 down to the new step, so the dot arrays need at least
			// ten entries.
			for (int i = 9; i >= soundVolume; i--)
			{
				soundDots [i].enabled = false;
			}

		}
		clickFtn ();
	}

	public void sound_inc_Ftn()
	{
		// An upper bound of 10 with divisor 30 caps sound volume at 10/30, about 0.33, while music
		// reaches 1.
		if (soundVolume < 10)
		{
			soundVolume++;
			sound_OBJ.GetComponent<AudioSource> ().volume = soundVolume / 30;
			PlayerPrefs.SetFloat ("Sound", soundVolume / 30);

			for (int i = 0; i < soundVolume; i++)
			{
				soundDots [i].enabled = true;
			} 
		}
		clickFtn ();
	}
	
	public void music_inc_Ftn()
	{
		if (musicVolume < 10)
		{
			musicVolume++;
			music_obj.GetComponent<AudioSource> ().volume = musicVolume/10;
			PlayerPrefs.SetFloat ("Music", musicVolume/10);
			for (int i = 0; i < musicVolume; i++)
			{
				musicDots [i].enabled = true;
			}
		}
		clickFtn();
	}

	public void music_dec_Ftn()
	{
		if (musicVolume > 0)
		{
			musicVolume--;
			PlayerPrefs.SetFloat ("Music", musicVolume/10);
			music_obj.GetComponent<AudioSource> ().volume = musicVolume/10;
			for (int i = 0; i < musicVolume; i++)
			{
			 
				musicDots [i].enabled = true;
			}

			for (int i = 9; i >= musicVolume; i--)
			{ 
				musicDots [i].enabled = false;
			}
		}
		clickFtn();
	}

	public void crossBtnFtn()
	{
		settingDlg.SetActive (false);
		menuUI.SetActive (true);
		guiAudioFtn();
		clickFtn();
	}

	public void startbtnFunc()
	{

		loadingScreen.SetActive(true);
		backloading.SetActive(true);
		menuUI.SetActive(false);
		// The scene loads after eight seconds; the first start in a run also queues an
		// interstitial at four seconds, because adOnce is static.
		Invoke("loadLevel",8);
		if(!adOnce)
		{
			Invoke ("adsNewStyle", 4);
			adOnce=true;
		}
		clickFtn();
		// Stops the engine sound of the static opponent_sound instance before the scene changes.
		opponent_sound.oppSound.Engine_sound_obj.GetComponent<AudioSource>().Stop();

	}
	
	public void adsNewStyle()
	{
			if (PlayerPrefs.GetInt("ads_free",0) == 0)
			{
				AdsManager.Instance.ShowInterstitial();
			}

	 
	}

	public void loadLevel()
	{
		 
		 
		Application.LoadLevel("menu");	
	}
	
	public void settingbtnFunc()
	{
		settingDlg.SetActive (true);
		menuUI.SetActive (false);
		clickFtn();
		wooshAudioFtn();
	}
	
	public void QuitbtnFunc()
	{
		menuUI.SetActive (false);
		settingDlg.SetActive (false);
		quitDlg.SetActive (true);
		clickFtn();
		wooshAudioFtn();
	}

	public void share()
	{
		SocialNetworks.ShareURL ("Sports Bike championship is a Great App !!!!!", "https://play.google.com/store/apps/details?id=com.example.bikegame");
		clickFtn ();
	}

	public void more_games()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
		clickFtn ();
	}

	public void yesbtnFtn()
	{
		 
		Application.Quit();
		clickFtn();
	}

	public void nobtnFtn()
	{
		quitDlg.SetActive (false);
		menuUI.SetActive (true);
		clickFtn();
		guiAudioFtn();
	}

	public void clickFtn()
	{
		// Click, GUI and woosh clips all play at the stored sound value, so they are silent when
		// sound is at step 0.
		audio.PlayOneShot (click, PlayerPrefs.GetFloat("Sound"));
	}

	public void guiAudioFtn()
	{
		audio.PlayOneShot (guiAudio, PlayerPrefs.GetFloat("Sound"));
	}

	public void wooshAudioFtn()
	{
		audio.PlayOneShot (wooshAudio, PlayerPrefs.GetFloat("Sound"));
	}

	public void OpenfreeVideoDialog()
	{
		freeVideoDialog.SetActive (true);
		menuUI.SetActive (false);
	}

	public void WatchfreeVideo()
	{
		// When ShowRewardedVideo returns false, the noad notice is shown inside the still-open
		// dialog.
		if (!AdsManager.Instance.ShowRewardedVideo(null))
		{
			noad.SetActive(true);
		}
	}

	public void ClosefreeVideoDialog()
	{
		freeVideoDialog.SetActive (false);
		menuUI.SetActive (true);
		noad.SetActive(false);
	}

	void OnApplicationPause(bool pauseStatus) {
		// Each resume from pause closes the free video dialog and restores the menu.
		if (pauseStatus == false)
		{
			ClosefreeVideoDialog();
		}
	}
}
