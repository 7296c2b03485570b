/*
 * Drives the main menu panels and its sound and music toggles. The Sound and Music PlayerPrefs
 * keys read 0 as on and any other value as off, and OnEnable restores the panels and button
 * sprites from them each time the menu shows. Unity runs OnEnable before Start, and Start calls
 * play, so the first showing moves straight to model selection and OnDisable switches the bike
 * showcase off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class menu_start : MonoBehaviour {
	public GameObject own_category;
	public GameObject model_selection_bg;
    public GameObject quit_bg;
    public GameObject bike_parent;
    public GameObject bike;
	public GameObject settings_pile;

    public GameObject sound_btn;
    public GameObject music_btn;
    public GameObject music_obj;
    public GameObject bikeSounObj;

    public GameObject bannerAds;
    public GameObject namingWin;

    public Sprite[] sound_onoff;
    public Sprite[] music_onoff;
    bool settings_open;

    /// <summary>
    /// Set in Start, so it is null until this menu has started once.
    /// </summary>
    public static menu_start instance;
	void OnEnable()
    {
        quit_bg.SetActive(false);
        model_selection_bg.SetActive(false);
        own_category.SetActive(true);
        bike_parent.SetActive(true);
        // Re-enabling bike_at_menu runs its OnEnable, which restarts the showcase cycle.
        bike_parent.GetComponent<bike_at_menu>().enabled=true;

        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            sound_btn.GetComponent<Image>().sprite = sound_onoff[0];
        }
        else
        {
            sound_btn.GetComponent<Image>().sprite = sound_onoff[1];
            bikeSounObj.GetComponent<AudioSource>().Stop();
        }
        if (PlayerPrefs.GetInt("Music", 0) == 0)
        {
            music_btn.GetComponent<Image>().sprite = music_onoff[0];
            music_obj.GetComponent<AudioSource>().Play();
        }
        else
        {
            music_btn.GetComponent<Image>().sprite = music_onoff[1];
            music_obj.GetComponent<AudioSource>().Stop();
        }

        // If the settings pile was left open, this call plays its close animation and schedules
        // the flag to clear.
        if (settings_open)
        {
            settings_pile_func();
        }

    }
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        instance = this;
        play();
    }
    void Update()
    {
        // Checked every frame so the engine sound stays silent while Sound is off, even if
        // something else starts it.
        if (PlayerPrefs.GetInt("Sound", 0) != 0)
        {
            bikeSounObj.GetComponent<AudioSource>().Stop();
        }
    }

    public void play() {
    	own_category.SetActive (false);
        this.gameObject.SetActive (false);
		model_selection_bg.SetActive (true);
        bikeSounObj.GetComponent<AudioSource>().Stop();
       
    }
    public void sound_on_off()
    {
        // Flips the stored key and sets the sprite and engine sound to match: 0 becomes 1 and
        // stops the sound, any other value becomes 0 and plays it.
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            PlayerPrefs.SetInt("Sound", 1);
            sound_btn.GetComponent<Image>().sprite = sound_onoff[1];
            bikeSounObj.GetComponent<AudioSource>().Stop();
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 0);
            sound_btn.GetComponent<Image>().sprite = sound_onoff[0];
            bikeSounObj.GetComponent<AudioSource>().Play();
        }
    }
    public void music_on_off()
    {
        if (PlayerPrefs.GetInt("Music", 0) == 0)
        {
            PlayerPrefs.SetInt("Music", 1);
            music_btn.GetComponent<Image>().sprite = music_onoff[1];
            music_obj.GetComponent<AudioSource>().Stop();
        }
        else
        {
            PlayerPrefs.SetInt("Music", 0);
            music_btn.GetComponent<Image>().sprite = music_onoff[0];
            music_obj.GetComponent<AudioSource>().Play();
        }
    }

    public void settings_pile_func()
    {
        // Opening sets the flag at once; closing clears it only after 3 seconds, and restarting
        // that timer on each close tap keeps a single pending clear.
        if (!settings_open)
        {
            settings_open = true;
            settings_pile.GetComponent<Animator>().Play("settings_pile_open");
        }
        else
        {
            settings_pile.GetComponent<Animator>().Play("settings_pile_close");
            CancelInvoke("settings_closed_completelly");
            Invoke("settings_closed_completelly", 3);
        }
    }
    void settings_closed_completelly()
    {
        // The flag clears only while the menu is active; otherwise it stays true and the next
        // OnEnable closes the pile again.
        if(gameObject.activeInHierarchy)
        settings_open = false;
    }
    public void quit() {
		own_category.SetActive(false);
		this.gameObject.SetActive (false);
		quit_bg.SetActive (true);
        bike_parent.SetActive(false);
    }

    public void OnDisable()
    {
        // Disabling bike_at_menu runs its OnDisable, which cancels its pending animation calls and
        // hides the foot shadow.
        bike_parent.GetComponent<bike_at_menu>().enabled=false;

    }

    public void share()
    {
        SocialNetworks.ShareURL ("Sports Bike championship is a Great App !!!!!", "https://play.google.com/store/apps/details?id=com.example.bikegame");
    }
    public void more_rate_us()
    {
        Application.OpenURL("https://store.example/apps/details?id=com.example.bikegame");
    }
    public void more_games()
    {
        Application.OpenURL("https://store.example/apps/dev?id=0000000000000000000");
    }
    public void facebook()
    {
        Application.OpenURL("https://social.example/examplestudio");
    }
    public void Youtube()
    {
        Application.OpenURL("https://video.example/channel/EXAMPLE_CHANNEL_ID");
    }
    public void Message()
    {
        bannerAds.SetActive(true);
        // Time scale 0 pauses time-driven updates while the banner shows; closeBannerAds sets it
        // back to 1.
        Time.timeScale = 0;
    }

    public void turboGameLink()
    {
        Application.OpenURL("https://store.example/apps/details?id=com.example.cargame");
    }


    public void sportsBikeLink()
    {
        Application.OpenURL("https://store.example/apps/details?id=com.example.bikegame2");
    }
    public void closeBannerAds()
    {
        bannerAds.SetActive(false);
        Time.timeScale = 1;
    }
}
