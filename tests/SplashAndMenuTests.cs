/*
 * Tests for the splash and main-menu components, run against a simulated engine. Each test adds
 * components or loads a scene, advances time with Engine.Run or Engine.Step, then checks state
 * that other code reads later: the loaded level name, PlayerPrefs, the list of ad requests on
 * AdsManager.Instance, and which UI objects are active. MainMenu and NameEntry build the starting
 * scene that most tests share, and Lit turns a meter's dot images into a count.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SplashAndMenuTests : EngineTest
{
	[Fact]
	public void Splash_loads_the_main_menu_after_3_5_seconds_and_moveToMenu_the_selection_after_4()
	{
		Add<loadmenu>();
		// Running 3.4 s and then 0.2 s more puts the 3.5 s switch between the two checks, so the
		// test fails if the switch comes early or late; the second block does the same around 4 s
		// with 3.9 + 0.2.
		Engine.Run(3.4f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("newMENU", Application.loadedLevelName);

		Add<moveToMenu>();
		Engine.Run(3.9f);
		Assert.Equal("newMENU", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void Demo_rider_passing_waypoint_100_starts_the_menu_fade_once()
	{
		Engine.Load("newMENU");
		Show_turning_heavy rider = Rider(110);
		hoMove path = rider.transform.parent.GetComponent<hoMove>();
		// The path is placed one point short of waypoint 100, so the fade has to start on its own
		// once the rider passes it within the next 0.5 s.
		path.currentPoint = 99;
		path.transform.position = new Vector3(0, 0, 197);
		fadingCS fade = Add<fadingCS>("fade");
		// The fade image starts fully transparent, so an alpha of 1 after 1.5 s shows that the
		// fade really ran.
		fade.GetComponent<Image>().color = new Color(0, 0, 0, 0);

		Engine.Step();
		Assert.False(fade.fadeOUT);
		Engine.Run(0.5f);
		Assert.True(path.currentPoint > 99);
		Assert.True(fade.fadeOUT);
		Engine.Run(1.5f);
		Assert.Equal(1f, fade.GetComponent<Image>().color.a);
		Assert.Empty(Engine.Errors);
	}

	/// <summary>
	/// Counts the enabled images, which are the lit dots of a volume meter.
	/// </summary>
	static int Lit(Image[] dots) { return System.Array.FindAll(dots, d => d.enabled).Length; }

	/// <summary>The main menu as "newMENU" holds it: meters dark, name entry and loading hidden.</summary>
	static newMenu MainMenu()
	{
		Engine.Load("newMENU");
		newMenu menu = Add<newMenu>();
		// Every dot starts dark and every dialog starts hidden, so the later checks see only what
		// the menu's own startup and button handlers turn on.
		foreach (Image dot in menu.musicDots) dot.enabled = false;
		foreach (Image dot in menu.soundDots) dot.enabled = false;
		menu.enterNameObj.SetActive(false);
		menu.loadingScreen.SetActive(false);
		menu.freeVideoDialog.SetActive(false);
		menu.settingDlg.SetActive(false);
		menu.noad.SetActive(false);
		// One step runs the menu's startup, which lights the meters from the saved volumes.
		Engine.Step();
		return menu;
	}

	[Fact]
	public void Menu_volume_meters_start_at_3_dots_and_step_with_the_buttons()
	{
		newMenu menu = MainMenu();
		Assert.Equal(3, Lit(menu.musicDots));
		Assert.Equal(3, Lit(menu.soundDots));
		// Each music dot stands for 0.1 volume and each sound dot for 1/30, so 3 lit dots on both
		// meters match 0.3 and 0.1.
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("Music"));
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("Sound"));
		Assert.Contains("ShowBannerAtTop", AdsManager.Instance.asked);

		menu.music_inc_Ftn();
		Assert.Equal(4, Lit(menu.musicDots));
		Assert.Equal(0.4f, menu.music_obj.GetComponent<AudioSource>().volume, 5);
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("Music"), 5);
		menu.sound_dec_Ftn();
		Assert.Equal(2, Lit(menu.soundDots));
		// Two sound dots give 2/30, which is about 0.0667.
		Assert.Equal(2f / 30, menu.sound_OBJ.GetComponent<AudioSource>().volume, 5);
	}

	[Fact]
	public void Volume_meters_keep_within_0_to_10_and_later_runs_read_the_saved_values()
	{
		newMenu menu = MainMenu();
		// Twelve presses go past the 0–10 range, so the checks below show that each meter stops at
		// its limit.
		for (int i = 0; i < 12; i++) { menu.music_inc_Ftn(); menu.sound_dec_Ftn(); }
		Assert.Equal(10, Lit(menu.musicDots));
		Assert.Equal(1f, PlayerPrefs.GetFloat("Music"), 5);
		Assert.Equal(0, Lit(menu.soundDots));
		Assert.Equal(0f, PlayerPrefs.GetFloat("Sound"));
		for (int i = 0; i < 12; i++) { menu.music_dec_Ftn(); menu.sound_inc_Ftn(); }
		Assert.Equal(0, Lit(menu.musicDots));
		Assert.Equal(10, Lit(menu.soundDots));
		// The top of the sound meter, 10 dots, is 10/30, about 0.333.
		Assert.Equal(10f / 30, PlayerPrefs.GetFloat("Sound"), 5);

		// The test writes a music value of 0.5 before the menu is rebuilt, so the new menu should
		// light 5 dots. The sound meter keeps the 10/30 saved above. The ad list is cleared so
		// that any banner request must come from the new menu.
		PlayerPrefs.SetFloat("Music", 0.5f);
		PlayerPrefs.SetInt("ads_free", 1);
		AdsManager.Instance.asked.Clear();
		menu = MainMenu();
		Assert.Equal(5, Lit(menu.musicDots));
		Assert.Equal(10, Lit(menu.soundDots));
		Assert.Equal(0.5f, menu.music_obj.GetComponent<AudioSource>().volume);
		Assert.DoesNotContain("ShowBannerAtTop", AdsManager.Instance.asked);
	}

	[Fact]
	public void Menu_dialogs_open_and_close_by_button_and_back_key()
	{
		newMenu menu = MainMenu();
		menu.settingbtnFunc();
		Assert.True(menu.settingDlg.activeSelf);
		Assert.False(menu.menuUI.activeSelf);
		// The back key shuts an open dialog first, opens the quit dialog from the bare menu, and
		// shuts that dialog when pressed again.
		Back();
		Assert.False(menu.settingDlg.activeSelf);
		Assert.True(menu.menuUI.activeSelf);

		Back();
		Assert.True(menu.quitDlg.activeSelf);
		Back();
		Assert.False(menu.quitDlg.activeSelf);
		menu.QuitbtnFunc();
		menu.nobtnFtn();
		Assert.False(menu.quitDlg.activeSelf);
		Assert.True(menu.menuUI.activeSelf);
		menu.yesbtnFtn();
		Assert.True(Application.quitRequested);

		menu.OpenfreeVideoDialog();
		menu.WatchfreeVideo();
		Assert.True(menu.noad.activeSelf);
		Back();
		Assert.False(menu.freeVideoDialog.activeSelf || menu.noad.activeSelf);
		menu.OpenfreeVideoDialog();
		// Pausing and then resuming the app closes the free-video dialog and brings back the menu
		// UI.
		Engine.Pause(true);
		Engine.Pause(false);
		Assert.False(menu.freeVideoDialog.activeSelf);
		Assert.True(menu.menuUI.activeSelf);

		menu.share();
		Assert.Equal("Sports Bike championship is a Great App !!!!!", SocialNetworks.sharedText);
		menu.more_games();
		Assert.Single(Application.openedURLs);
	}

	[Fact]
	public void Start_shows_loading_asks_one_interstitial_at_4_s_and_loads_the_selection_at_8()
	{
		newMenu menu = MainMenu();
		// The rider's engine sound stands in for the demo sound, which startbtnFunc is expected to
		// stop.
		opponent_sound engine = Add<opponent_sound>(Rider().gameObject);
		Engine.Step();
		AudioSource demo = engine.Engine_sound_obj.GetComponent<AudioSource>();
		Assert.True(demo.isPlaying);

		menu.startbtnFunc();
		Assert.True(menu.loadingScreen.activeSelf);
		Assert.False(demo.isPlaying);
		// The 3.9 s and 0.2 s runs bracket the interstitial request at 4 s. The 4 s run after them
		// takes the total to 8.1 s, past the 8 s scene load.
		Engine.Run(3.9f);
		Assert.DoesNotContain("ShowInterstitial", AdsManager.Instance.asked);
		Engine.Run(0.2f);
		Assert.Contains("ShowInterstitial", AdsManager.Instance.asked);
		Engine.Run(4f);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void The_interstitial_is_asked_once_a_run_and_never_when_ads_are_free()
	{
		newMenu menu = MainMenu();
		Add<opponent_sound>(Rider().gameObject);
		Engine.Step();
		menu.startbtnFunc();
		// A second press during the same run must not add another interstitial request.
		menu.startbtnFunc();
		Engine.Run(5f);
		Assert.Single(AdsManager.Instance.asked.FindAll(a => a == "ShowInterstitial"));

		Engine.Reset();
		PlayerPrefs.SetInt("ads_free", 1);
		menu = MainMenu();
		Add<opponent_sound>(Rider().gameObject);
		Engine.Step();
		menu.startbtnFunc();
		Engine.Run(5f);
		Assert.DoesNotContain("ShowInterstitial", AdsManager.Instance.asked);
	}

	static EnterName NameEntry(string scene)
	{
		Engine.Load(scene);
		Add<newMenu>();
		EnterName entry = Add<EnterName>();
		Engine.Step();
		return entry;
	}

	[Fact]
	public void First_run_asks_the_name_then_greets_Ace_from_Spain()
	{
		// The saved high score appears in the greeting line as "HighScore 1200".
		PlayerPrefs.SetInt("highScore", 1200);
		EnterName entry = NameEntry("newMENU");
		entry.nameField.SetActive(false);
		// On a first run the name field is hidden at first and shown again after about 1 s.
		Engine.Run(1.1f);
		Assert.True(entry.nameField.activeSelf);
		entry.Name("Ace");
		Assert.Equal("Hi Ace...!", entry.playername.text);
		entry.Country("Spain");
		entry.cancelFtn();
		Assert.False(entry.nameField.activeSelf);
		Assert.Equal("Ace from Spain HighScore 1200", entry.CountryName.text);

		// Reloading with a saved name leaves the field hidden and shows the greeting at the start;
		// justForActive reopens the field and Escape shuts it.
		entry = NameEntry("newMENU");
		Engine.Run(1.1f);
		Assert.False(entry.nameField.activeSelf);
		Assert.Equal("Hi Ace...!", entry.nameAtStart.text);
		entry.justForActive();
		Assert.True(entry.nameField.activeSelf);
		Engine.KeyUp(KeyCode.Escape);
		Engine.Step();
		Assert.False(entry.nameField.activeSelf);
	}

	[Fact]
	public void Empty_names_take_the_language_default_and_other_scenes_greet_bare()
	{
		EnterName entry = NameEntry("newMENU");
		// Empty input falls back to the default name and country for the current language: "Guest"
		// and "America" when no language is set.
		entry.Name("");
		entry.Country("");
		Assert.Equal("Hi Guest...!", entry.playername.text);
		Assert.Equal("America", PlayerPrefs.GetString("countryNamee"));

		PlayerPrefs.SetString("Language", "Chinese");
		entry.Name("");
		entry.Country("");
		Assert.Equal("嗨遊客...！", entry.playername.text);
		Assert.Equal("客人", PlayerPrefs.GetString("playerNamee"));
		Assert.Equal("中國", PlayerPrefs.GetString("countryNamee"));

		// In the "menu" scene the greeting is the bare name. The saved name is emptied with "once"
		// set to "yes", so after 1.1 s the greeting falls back to the Chinese default, because
		// Language is still Chinese from earlier in this test.
		entry = NameEntry("menu");
		entry.Name("Ace");
		Assert.Equal("Ace", entry.nameAtStart.text);
		PlayerPrefs.SetString("once", "yes");
		PlayerPrefs.SetString("playerNamee", "");
		Engine.Run(1.1f);
		Assert.Equal("客人", entry.playername.text);
	}

	[Fact]
	public void Language_art_shows_the_Chinese_set_only_for_Chinese()
	{
		// With no language saved, the English art is shown; only "Chinese" switches to the Chinese
		// set.
		EngChinaSelect art = Add<EngChinaSelect>();
		Engine.Step();
		Assert.True(art.titleEng.activeSelf);
		Assert.False(art.titleCn.activeSelf);
		Assert.True(art.quickRaceEng.GetComponent<Image>().enabled);

		PlayerPrefs.SetString("Language", "Chinese");
		art = Add<EngChinaSelect>();
		Engine.Step();
		Assert.False(art.titleEng.activeSelf);
		Assert.True(art.titleCn.activeSelf);
		Assert.False(art.quickRaceEng.GetComponent<Image>().enabled);
		Assert.True(art.quickRaceCn.GetComponent<Image>().enabled);
	}

	[Fact]
	public void Menu_showcase_bike_loops_its_ride_and_the_spinners_turn()
	{
		bike_at_menu bike = Add<bike_at_menu>();
		// With a 1 s start, a stop at 2 s and a restart at 3 s, the checks at 1.1, 3.1 and 4.1 s
		// each fall in a different phase of the ride.
		bike.invoke_timer = 1;
		bike.timer_to_stop = 2;
		bike.timer_to_run = 3;
		Animation ride = bike.GetComponent<Animation>();
		ride["Movement_at_menu"].length = 10;
		selfrotate turntable = Add<selfrotate>();
		turntable.biker = Rider().gameObject;
		turntable.biker.GetComponent<Show_turning_heavy>().enabled = false;
		rotate_lock padlock = Add<rotate_lock>();
		rotateStore store = Add<rotateStore>();
		rotate_tyre tyre = Add<rotate_tyre>();
		tyre.speed = 90;

		Engine.Run(1.1f);
		Assert.True(ride.IsPlaying("Movement_at_menu"));
		Assert.True(bike.anim_obj.GetComponent<Animation>().IsPlaying("slow_run"));
		Assert.Contains(bike.bike_obj.GetComponent<Renderer>().material.mainTexture, bike.bike);
		Engine.Run(2f);
		Assert.True(bike.anim_obj.GetComponent<Animation>().IsPlaying("stop_run"));
		AudioSource engine = bike.Engine_sound_obj.GetComponent<AudioSource>();
		Assert.Equal(0.15f, engine.pitch);
		Assert.Equal(0.8f, engine.volume);
		Engine.Run(1f);
		Assert.True(bike.anim_obj.GetComponent<Animation>().IsPlaying("start_run"));
		// At about 11.1 s the ride has run past its 10 s length, so a normalized time under 0.5
		// shows that it started over.
		Engine.Run(7f);
		Assert.True(ride["Movement_at_menu"].normalizedTime < 0.5f);
		Assert.True(ride.IsPlaying("Movement_at_menu"));

		// The turntable switches the rider's turning script back on.
		Assert.True(turntable.biker.GetComponent<Show_turning_heavy>().enabled);
		// The turntable turns 20°/s, the padlock −80°/s, the store −15°/s and the tyre at its set
		// speed. For example, at t = 11.1 the padlock is at 360 − (888 % 360) = 192°.
		Assert.Equal(20 * Time.time % 360, turntable.transform.eulerAngles.y, 0.01f);
		Assert.Equal(360 - 80 * Time.time % 360, padlock.transform.eulerAngles.z, 0.01f);
		Assert.Equal(360 - 15 * Time.time % 360, store.transform.eulerAngles.z, 0.01f);
		Assert.Equal(90 * Time.time % 360, tyre.transform.eulerAngles.z, 0.01f);
	}
}
