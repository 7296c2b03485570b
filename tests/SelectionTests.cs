/*
 * Drives the racing game's menu screens through the EngineTest harness. Each test adds components
 * with Add and advances time with Engine.Step (one frame) or Engine.Run (seconds), and some tests
 * inject keys, buttons, joysticks or axes. The assertions then check PlayerPrefs, active
 * GameObjects, UI text, audio and Time.timeScale. The screens pass state to each other only
 * through PlayerPrefs, so tests seed keys such as Cash, Opponents, Knock_out or the l/b flags
 * before building a screen. The helpers MenuSounds, Tracks, Bikes and SelectionMenu wire each
 * screen and step once, so its first-frame setup has already run when the test body starts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests : EngineTest
{
	ToGameMode MenuSounds()
	{
		// The Sound volume is seeded as a float before ToGameMode exists; the mode test later
		// checks that the last one-shot played at exactly this 0.2.
		PlayerPrefs.SetFloat("Sound", 0.2f);
		return Add<ToGameMode>();
	}

	[Fact]
	public void Mode_cards_wrap_and_only_race_and_knock_out_go_on_to_the_tracks()
	{
		ToGameMode sounds = MenuSounds();
		Swaping cards = Add<Swaping>();
		// Card indexes 0 to 3 here are race, knock out, career and trial; only the first two lead
		// on to track selection.
		cards.cards = new[] { new GameObject("race"), new GameObject("knock"), new GameObject("career"), new GameObject("trial") };
		mode_selection modes = Add<mode_selection>();
		Engine.Step();
		Assert.Equal(0, cards.AnimCounter);
		Assert.False(cards.comSoonText.activeSelf);

		// prevCard from index 0 wraps to the last index, 3, and the last card shows the
		// coming-soon text.
		cards.prevCard();
		Assert.Equal(3, cards.AnimCounter);
		Assert.True(cards.comSoonText.activeSelf);
		Assert.True(cards.cards[3].activeSelf);
		// On card 3, next neither hides the mode screen nor writes Knock_out, so a coming-soon
		// card is a dead end.
		modes.next();
		Assert.True(modes.gameObject.activeSelf);
		Assert.False(PlayerPrefs.HasKey("Knock_out"));

		// Forward wrap traced: 3 goes to 0, then to 1, the knock-out card.
		cards.nextCard();
		cards.nextCard();
		Assert.Equal(1, cards.AnimCounter);
		Assert.False(cards.comSoonText.activeSelf);
		// Knock out stores Knock_out 1 and Race 0 as a pair and closes the mode screen.
		modes.next();
		Assert.Equal(1, PlayerPrefs.GetInt("Knock_out"));
		Assert.Equal(0, PlayerPrefs.GetInt("Race"));
		Assert.False(modes.gameObject.activeSelf);
		Assert.Equal(0.2f, sounds.GetComponent<AudioSource>().oneShots[^1].Value);
	}

	level_selection Tracks()
	{
		MenuSounds();
		level_selection tracks = Add<level_selection>();
		// Both panels are closed before the first step so that tests can assert on them opening
		// later.
		tracks.GamePadScreen.SetActive(false);
		tracks.Noad.SetActive(false);
		Engine.Step();
		return tracks;
	}

	/// <summary>An arrow button, then the slide-out that lets the next tap through.</summary>
	static void Arrow(System.Action press)
	{
		press();
		// 0.6 seconds is the wait these tests use after each arrow press before the next one.
		Engine.Run(0.6f);
	}

	[Fact]
	public void Track_arrows_reach_track_4_both_ways_and_it_can_be_bought_and_played()
	{
		level_selection tracks = Tracks();
		// With no saved Opponents the count starts at 11, so one decrease stores 10.
		tracks.decrease_Opponents();
		Assert.Equal(10, PlayerPrefs.GetInt("Opponents"));
		// Three presses move from track 1 through 2 and 3 to track 4.
		Arrow(tracks.trackNext);
		Arrow(tracks.trackNext);
		Arrow(tracks.trackNext);
		Assert.Equal(4, tracks.trackCount);
		Assert.True(tracks.track4.activeSelf);
		// A locked track shows its price and only the buy button; free and play stay hidden.
		Assert.Equal("$ 30000", tracks.trackCashText.text);
		Assert.True(tracks.buybtn.activeSelf);
		Assert.False(tracks.FreeButton.activeSelf || tracks.playbtn.activeSelf);
		// A fourth press wraps from track 4 back to track 1, which is playable from the start.
		Arrow(tracks.trackNext);
		Assert.Equal(1, tracks.trackCount);
		Assert.True(tracks.playbtn.activeSelf);

		// l4 set to 2 makes track 4 offer the free button instead of buy the next time it is
		// shown.
		PlayerPrefs.SetInt("l4", 2);
		Arrow(tracks.trackPrev);
		Assert.Equal(4, tracks.trackCount);
		Assert.True(tracks.FreeButton.activeSelf);
		Assert.False(tracks.buybtn.activeSelf);

		// Purchases need more cash than the price: 30001 minus 30000 leaves 1, while exactly 30000
		// would be refused.
		PlayerPrefs.SetInt("Cash", 30001);
		tracks.BUYFtn();
		Assert.Equal("yes", PlayerPrefs.GetString("track4Lock"));
		Assert.Equal(1, PlayerPrefs.GetInt("Cash"));
		Assert.True(tracks.playbtn.activeSelf);
		tracks.next();
		// The load is delayed: nothing is loaded at 7.9 seconds and Level_4 is loaded by 8.1
		// seconds.
		Engine.Run(7.9f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Level_4", Application.loadedLevelName);
	}

	model_selection Bikes()
	{
		MenuSounds();
		// The bike holder lives on its own GameObject, and its bike_obj is parented under it
		// before the screen is linked to it.
		bike_at_model_selection bikes = Add<bike_at_model_selection>("bike_parent");
		bikes.bike_obj.transform.SetParent(bikes.transform);
		model_selection screen = Add<model_selection>();
		screen.bike_parent = bikes.gameObject;
		// The single step runs the screen's first-frame setup with bike_parent already assigned.
		Engine.Step();
		return screen;
	}

	[Fact]
	public void Free_bike_opens_the_no_ad_panel_without_a_video_and_unlocks_with_one()
	{
		model_selection screen = Bikes();
		// Bike 1 shows the free button with no unlock flags saved.
		screen.next_biker();
		Assert.True(screen.FreeButton.activeSelf);

		// Without a video, FreeBike only swaps the category panel for the no-ad panel and unlocks
		// nothing.
		screen.FreeBike();
		Assert.True(screen.Noad.activeSelf);
		Assert.False(screen.own_category.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Biker_1_unlocked"));
		screen.CloseNoad();
		Assert.True(screen.own_category.activeSelf);

		// Once a video is available the unlock is stored at once, but the play button appears only
		// after the 0.3-second run.
		AdsManager.Instance.GiveVideoForTest();
		screen.FreeBike();
		Assert.Equal(1, PlayerPrefs.GetInt("Biker_1_unlocked"));
		Engine.Run(0.3f);
		Assert.True(screen.play_btn.activeSelf);
		Assert.False(screen.FreeButton.activeSelf);
		// Unlocking bike 1 also writes b2 as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("b2"));
	}

	[Fact]
	public void Free_track_opens_the_no_ad_panel_without_a_video_and_unlocks_with_one()
	{
		level_selection tracks = Tracks();
		Arrow(tracks.trackNext);
		Assert.True(tracks.FreeButton.activeSelf);

		// Same flow as the free bike: no video opens Noad, and a video stores track2Lock "yes" and
		// then sets l3 to 1.
		tracks.FreeTrack();
		Assert.True(tracks.Noad.activeSelf);
		Assert.False(tracks.own_cat.activeSelf);
		Assert.NotEqual("yes", PlayerPrefs.GetString("track2Lock"));
		tracks.CloseNoad();

		AdsManager.Instance.GiveVideoForTest();
		tracks.FreeTrack();
		Assert.Equal("yes", PlayerPrefs.GetString("track2Lock"));
		Engine.Run(0.3f);
		Assert.True(tracks.playbtn.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("l3"));
	}

	menu_start SelectionMenu()
	{
		menu_start menu = Add<menu_start>();
		// bike_at_menu sits on the menu's own bike_parent object so the test can check its enabled
		// flag.
		Add<bike_at_menu>(menu.bike_parent);
		Engine.Step();
		return menu;
	}

	[Fact]
	public void Selection_menu_goes_to_the_bikes_and_toggles_sound_music_and_settings()
	{
		menu_start menu = SelectionMenu();
		// On its first frame the menu hides itself, shows model selection and disables the menu
		// bike.
		Assert.False(menu.gameObject.activeSelf);
		Assert.True(menu.model_selection_bg.activeSelf);
		Assert.False(menu.bike_parent.GetComponent<bike_at_menu>().enabled);

		// Reactivated only so its buttons can be pressed.
		menu.gameObject.SetActive(true);
		AudioSource engine = menu.bikeSounObj.GetComponent<AudioSource>(), music = menu.music_obj.GetComponent<AudioSource>();
		// In this menu Sound 1 means off: the first toggle stores 1, shows sprite 1 and stops the
		// engine sound, and the second stores 0 and restarts it.
		menu.sound_on_off();
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Same(menu.sound_onoff[1], menu.sound_btn.GetComponent<Image>().sprite);
		Assert.False(engine.isPlaying);
		menu.sound_on_off();
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.True(engine.isPlaying);
		menu.music_on_off();
		Assert.Same(menu.music_onoff[1], menu.music_btn.GetComponent<Image>().sprite);
		Assert.False(music.isPlaying);

		// Each call alternates between the open and close animations.
		menu.settings_pile_func();
		Assert.Equal("settings_pile_open", menu.settings_pile.GetComponent<Animator>().playing);
		menu.settings_pile_func();
		Assert.Equal("settings_pile_close", menu.settings_pile.GetComponent<Animator>().playing);
		// Message pauses the game with timeScale 0, and closeBannerAds restores 1.
		menu.Message();
		Assert.Equal(0, Time.timeScale);
		menu.closeBannerAds();
		Assert.Equal(1, Time.timeScale);
		// Of the two calls, exactly one URL is opened; share also records the shared store link.
		menu.facebook();
		menu.share();
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.bikegame", SocialNetworks.sharedUrl);
		Assert.Single(Application.openedURLs);
		menu.quit();
		Assert.True(menu.quit_bg.activeSelf);
		Assert.False(menu.gameObject.activeSelf);
	}

	[Fact]
	public void Main_menu_float_volumes_read_as_on_in_the_selection_menu_and_off_stops_the_engine()
	{
		// The main menu saves volumes as floats, and nonzero values must still read as on here,
		// with sprite 0 shown and music playing.
		PlayerPrefs.SetFloat("Sound", 0.1f);
		PlayerPrefs.SetFloat("Music", 0.3f);
		menu_start menu = SelectionMenu();
		menu.gameObject.SetActive(true);
		Assert.Same(menu.sound_onoff[0], menu.sound_btn.GetComponent<Image>().sprite);
		Assert.Same(menu.music_onoff[0], menu.music_btn.GetComponent<Image>().sprite);
		Assert.True(menu.music_obj.GetComponent<AudioSource>().isPlaying);

		// Switching Sound to 1 stops an already playing engine sound within one step.
		PlayerPrefs.SetInt("Sound", 1);
		menu.bikeSounObj.GetComponent<AudioSource>().Play();
		Engine.Step();
		Assert.False(menu.bikeSounObj.GetComponent<AudioSource>().isPlaying);
	}

	/// <summary>
	/// Counts the lit segments among the first ten of a stat bar.
	/// </summary>
	static int Shown(GameObject[] segments) { return segments.Take(10).Count(g => g.activeSelf); }

	[Fact]
	public void Bike_screen_shows_stats_wraps_the_bikes_and_sells_a_locked_one()
	{
		PlayerPrefs.SetInt("Cash", 80000);
		model_selection screen = Bikes();
		Assert.Equal("80000", screen.total_cash.text);
		// Bike 0 stats: speed fill 0.68, six acceleration segments and five top-speed segments.
		Assert.Equal(0.68f, screen.speed_filer.fillAmount);
		Assert.Equal(6, Shown(screen.Acceleration));
		Assert.Equal(5, Shown(screen.topSpeed));

		// Going back from bike 0 wraps to bike 4, priced at 73000 and shown with full
		// acceleration.
		screen.prev_biker();
		bike_at_model_selection bikes = screen.bike_parent.GetComponent<bike_at_model_selection>();
		Assert.Equal(4, bikes.bike_num);
		Assert.Equal("73000", screen.cash_to_unlock.text);
		Assert.True(screen.purchase_btn.activeSelf);
		Assert.False(screen.play_btn.activeSelf);
		Assert.Equal(10, Shown(screen.Acceleration));
		// 80000 minus 73000 leaves 7000, and bike 4 is recorded as unlocked.
		screen.purchase();
		Assert.Equal(1, PlayerPrefs.GetInt("Biker_4_unlocked"));
		Assert.Equal(7000, PlayerPrefs.GetInt("Cash"));
		Assert.True(screen.play_btn.activeSelf);

		// Forward from bike 4 wraps to 0, then bike 1 shows a price of 25000 and speed fill 0.54.
		screen.next_biker();
		Assert.Equal(0, bikes.bike_num);
		screen.next_biker();
		Assert.Equal("$ 25000", screen.cash_to_unlock.text);
		Assert.Equal(0.54f, screen.speed_filer.fillAmount);
		// next stores the chosen bike number and hands over to mode selection.
		screen.next();
		Assert.Equal(1, PlayerPrefs.GetInt("Play_with_bike"));
		Assert.True(screen.mode_selection_bg.activeSelf);
		Assert.False(screen.gameObject.activeSelf);
	}

	[Fact]
	public void Too_little_cash_changes_nothing_and_the_back_key_closes_the_dialog_first()
	{
		// Cash is one short of bike 1's 25000; b2 at 2 marks bike 2 as free-eligible.
		PlayerPrefs.SetInt("Cash", 24999);
		PlayerPrefs.SetInt("b2", 2);
		model_selection screen = Bikes();
		screen.next_biker();
		// A refused purchase opens the in-app dialog and leaves both cash and the unlock flag
		// unchanged.
		screen.purchase();
		Assert.True(screen.inap_dia.activeSelf);
		Assert.Equal(24999, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(0, PlayerPrefs.GetInt("Biker_1_unlocked"));
		screen.next_biker();
		Assert.True(screen.FreeButton.activeSelf);
		// Bike 3 has no free flag, so it offers purchase only.
		screen.next_biker();
		Assert.True(screen.purchase_btn.activeSelf);
		Assert.False(screen.FreeButton.activeSelf);

		screen.inap_dia.SetActive(true);
		// Noad is closed so the back key acts on the in-app dialog.
		screen.Noad.SetActive(false);
		// The first Escape closes only the dialog; the second leaves the screen by loading
		// newMENU.
		Engine.KeyDown(KeyCode.Escape);
		Engine.Step();
		Assert.False(screen.inap_dia.activeSelf);
		Assert.Equal("", Application.loadedLevelName);
		Engine.KeyDown(KeyCode.Escape);
		Engine.Step();
		Assert.Equal("newMENU", Application.loadedLevelName);
	}

	[Fact]
	public void Bike_screen_hands_itself_to_the_in_app_screen_and_back()
	{
		model_selection screen = Bikes();
		// The store component is placed on the screen's own inap_bg object so that the handover
		// can be observed.
		inap_cat store = Add<inap_cat>(screen.inap_bg);
		screen.move_to_inap();
		Assert.True(store.own_cat.activeSelf);
		Assert.False(screen.gameObject.activeSelf);
		// Escape in the store hides the store and reactivates the bike screen that opened it.
		Engine.KeyDown(KeyCode.Escape);
		Engine.Step();
		Assert.False(store.gameObject.activeSelf);
		Assert.True(screen.gameObject.activeSelf);
		// Cash is not seeded in this test, and the test expects it to read 15000 after this call.
		screen.cash_to_check();
		Assert.Equal(15000, PlayerPrefs.GetInt("Cash"));
	}

	[Fact]
	public void Race_mode_keeps_saved_opponents_and_back_returns_to_the_bikes()
	{
		MenuSounds();
		Swaping cards = Add<Swaping>();
		cards.cards = new GameObject[4];
		for (int i = 0; i < 4; i++) cards.cards[i] = new GameObject("card" + i);
		mode_selection modes = Add<mode_selection>();
		Engine.Step();
		// Race on card 0 with no saved opponents stores 11 and Race 1, then opens track selection.
		modes.next();
		Assert.Equal(11, PlayerPrefs.GetInt("Opponents"));
		Assert.Equal(1, PlayerPrefs.GetInt("Race"));
		Assert.True(modes.level_selection_bg.activeSelf);

		// A saved count of 4 survives race_mode.
		PlayerPrefs.SetInt("Opponents", 4);
		modes.gameObject.SetActive(true);
		modes.race_mode();
		Assert.Equal(4, PlayerPrefs.GetInt("Opponents"));
		// Switching to knock out and back to race leaves Laps at 2.
		modes.knock_out_mode();
		modes.race_mode();
		Assert.Equal(2, PlayerPrefs.GetInt("Laps"));
		cards.prevCard();
		// From the coming-soon card, Escape returns to bike selection and hides the coming-soon
		// text.
		Engine.KeyDown(KeyCode.Escape);
		Engine.Step();
		Assert.False(modes.gameObject.activeSelf);
		Assert.True(modes.model_selection_bg.activeSelf);
		Assert.False(cards.comSoonText.activeSelf);
	}

	static float[] Helmets(level_selection t)
	{
		// Reads the fill of the five helmet icons in order, one helmet per two opponents.
		return new[] { t.helmet1, t.helmet2, t.helmet3, t.helmet4, t.helmet5 }.Select(h => h.GetComponent<Image>().fillAmount).ToArray();
	}

	[Fact]
	public void Track_screen_sets_laps_and_opponents_within_bounds_and_goes_to_track_1()
	{
		PlayerPrefs.SetInt("Race", 1);
		PlayerPrefs.SetInt("Opponents", 4);
		PlayerPrefs.SetInt("Cash", 1234);
		level_selection tracks = Tracks();
		Assert.Equal("1234", tracks.cash.text);
		Assert.True(tracks.opponents_btns.activeSelf && tracks.laps_btns.activeSelf);
		// 4 opponents give two full helmets; 5 give a half third one; 1 gives a single half
		// helmet.
		Assert.Equal(new float[] { 1, 1, 0, 0, 0 }, Helmets(tracks));

		// Laps are capped at 5 and floored at 1, and the matching fade overlay marks each limit.
		for (int i = 0; i < 6; i++) tracks.increase_laps();
		Assert.Equal(5, PlayerPrefs.GetInt("Laps"));
		Assert.Equal("5", tracks.laps.text);
		Assert.True(tracks.LnextFade.activeSelf);
		for (int i = 0; i < 6; i++) tracks.decrease_laps();
		Assert.Equal(1, PlayerPrefs.GetInt("Laps"));
		Assert.True(tracks.LprevFade.activeSelf);

		tracks.increase_Opponents();
		Assert.Equal(new float[] { 1, 1, 0.5f, 0, 0 }, Helmets(tracks));
		// Eight more from 5 would reach 13 but stop at 11, and twelve decreases from 11 stop at 1.
		for (int i = 0; i < 8; i++) tracks.increase_Opponents();
		Assert.Equal(11, PlayerPrefs.GetInt("Opponents"));
		Assert.True(tracks.nextFade.activeSelf);
		for (int i = 0; i < 12; i++) tracks.decrease_Opponents();
		Assert.Equal(1, PlayerPrefs.GetInt("Opponents"));
		Assert.Equal(new float[] { 0.5f, 0, 0, 0, 0 }, Helmets(tracks));
		Assert.True(tracks.prevFade.activeSelf);

		// Escape from the gamepad screen closes only that screen; the track screen stays active.
		tracks.toGamePadScreen();
		Engine.KeyDown(KeyCode.Escape);
		Engine.Step();
		Assert.True(tracks.gameObject.activeSelf);
		// next shows the splash, closes the gamepad screen and loads Level_1 after about 8
		// seconds.
		tracks.next();
		Assert.True(tracks.splash.activeSelf);
		Assert.False(tracks.GamePadScreen.activeSelf);
		Engine.Run(8.1f);
		Assert.Equal("Level_1", Application.loadedLevelName);
	}

	[Fact]
	public void Knock_out_hides_the_pickers_and_track_purchases_need_more_cash_than_the_price()
	{
		PlayerPrefs.SetInt("Knock_out", 1);
		PlayerPrefs.SetInt("Cash", 10000);
		level_selection tracks = Tracks();
		// Knock out hides both pickers and shows the opponent count as 11.
		Assert.False(tracks.opponents_btns.activeSelf || tracks.laps_btns.activeSelf);
		Assert.Equal("11", tracks.opponents.text);
		Assert.True(tracks.locked_l_2.activeSelf);

		Arrow(tracks.trackNext);
		// Track 2 costs 10000, and holding exactly 10000 is refused with the not_enough panel,
		// which Escape closes without leaving the screen.
		Assert.Equal("$ 10000", tracks.trackCashText.text);
		tracks.BUYFtn();
		Assert.True(tracks.not_enough.activeSelf);
		Assert.Equal(10000, PlayerPrefs.GetInt("Cash"));
		Engine.KeyDown(KeyCode.Escape);
		Engine.Step();
		Assert.False(tracks.not_enough.activeSelf);
		Assert.True(tracks.gameObject.activeSelf);

		// purchase_track applies the same rule: at 10001 it leaves 1, stores Level_2_status 1 and
		// swaps the lock icon for play.
		tracks.purchase_track(2);
		Assert.True(tracks.not_enough.activeSelf);
		PlayerPrefs.SetInt("Cash", 10001);
		tracks.purchase_track(2);
		Assert.Equal(1, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level_2_status"));
		Assert.False(tracks.locked_l_2.activeSelf);
		Assert.True(tracks.play_l_2.activeSelf);

		Arrow(tracks.trackNext);
		Assert.True(tracks.buybtn.activeSelf);
		// l3 is read when track 3 is shown again, so stepping away and back turns buy into free.
		PlayerPrefs.SetInt("l3", 2);
		Arrow(tracks.trackPrev);
		Arrow(tracks.trackNext);
		Assert.True(tracks.FreeButton.activeSelf);

		// load_l_3 shows the loading circle and loads Level_3 after about 8 seconds.
		tracks.load_l_3();
		Assert.True(tracks.loadinCricle.activeSelf);
		Engine.Run(8.1f);
		Assert.Equal("Level_3", Application.loadedLevelName);
	}

	[Fact]
	public void Track_screen_back_key_returns_to_the_modes_and_the_in_app_screen_returns_to_it()
	{
		level_selection tracks = Tracks();
		inap_cat store = Add<inap_cat>(tracks.inap_bg);
		// The store's back returns to the track screen, and Escape from the track screen then goes
		// to mode selection.
		tracks.move_to_inap();
		Assert.False(tracks.gameObject.activeSelf);
		store.back();
		Assert.True(tracks.gameObject.activeSelf);
		Engine.KeyDown(KeyCode.Escape);
		Engine.Step();
		Assert.False(tracks.gameObject.activeSelf);
		Assert.True(tracks.mode_selection_bg.activeSelf);
	}

	[Fact]
	public void Side_panels_quit_go_back_and_set_the_mode()
	{
		quit_cat_handler quit = Add<quit_cat_handler>();
		Engine.Step();
		// The quit panel activates its category on its first frame; Escape hides it and shows
		// menu_bg.
		Assert.True(quit.own_cat.activeSelf);
		Engine.KeyDown(KeyCode.Escape);
		Engine.Step();
		Assert.False(quit.gameObject.activeSelf);
		Assert.True(quit.menu_bg.activeSelf);
		quit.quit_yes();
		Assert.True(Application.quitRequested);

		// Music 0 reads as on, so one step starts music at volume 1, shows the main category,
		// hides track selection and resets timeScale from 0 to 1.
		PlayerPrefs.SetInt("Music", 0);
		all_caterogy_handler first = Add<all_caterogy_handler>();
		first.main_cat.SetActive(false);
		first.track_Selection.SetActive(false);
		Time.timeScale = 0;
		Engine.Step();
		Assert.True(first.main_cat.activeSelf);
		Assert.False(first.track_Selection.activeSelf);
		Assert.True(first.music_obj.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, first.music_obj.GetComponent<AudioSource>().volume);
		Assert.Equal(1, Time.timeScale);

		loading_script loader = Add<loading_script>();
		// Knock out stores 1 lap and race stores 2, each switching from the mode panel to the
		// level panel.
		loader.load_lnock_out();
		Assert.Equal(1, PlayerPrefs.GetInt("Knock_out"));
		Assert.Equal(1, PlayerPrefs.GetInt("Laps"));
		Assert.True(loader.level.activeSelf);
		Assert.False(loader.mode.activeSelf);
		loader.load_race();
		Assert.Equal(0, PlayerPrefs.GetInt("Knock_out"));
		Assert.Equal(2, PlayerPrefs.GetInt("Laps"));
		// Unlike the track screen, this loader loads Level_2 after a single step.
		loader.load_l_2();
		Engine.Step();
		Assert.Equal("Level_2", Application.loadedLevelName);
	}

	[Fact]
	public void Gamepad_status_touch_setting_latest_input_and_VR_choice()
	{
		PlayerControlsSwitch pad = Add<PlayerControlsSwitch>();
		GamePadTest input = Add<GamePadTest>();
		// With no joystick, the dialogue shows the disconnected status and touch controls are
		// active.
		Engine.Step();
		Assert.True(pad.gamepad_dialogue.activeSelf);
		Assert.Equal("Disonnected!", pad.statusText.text);
		Assert.True(pad.isTouchControls);
		pad.isTouchControls = false;
		Assert.Equal(0, PlayerPrefs.GetInt("GameControls"));

		myGamePadselection vr = Add<myGamePadselection>();
		Engine.Step();
		// Without a gamepad the VR-with-gamepad option is dimmed to alpha 0.5 and its click does
		// not tick it.
		Assert.Equal(0.5f, vr.VrWithGpMode.GetComponent<Image>().color.a);
		vr.vrGpClick();
		Assert.False(vr.GpTick.activeSelf);

		// A joystick named "pad" plus a button press marks the pad connected, and the input panel
		// echoes the button name.
		Engine.SetJoysticks("pad");
		Engine.ButtonDown("joystick button 3");
		Engine.Step();
		Assert.True(pad.jsConnectionStatus);
		Assert.Equal("Gamepad : Connected!", pad.gamepad_status.text);
		Assert.Equal("True", input.Axisnmae2.text);
		Assert.Equal("joystick button 3", input.Axisnmae.text);
		// With Horizontal held at 0.5, the same press reports the axis value instead of the
		// button.
		Engine.SetAxis("Horizontal", 0.5f);
		Engine.ButtonDown("joystick button 3");
		Engine.Step();
		Assert.Equal("horizontal0.5", input.Axisnmae.text);

		// A fresh selector added after connecting accepts the click and stores VRwithGP "true".
		vr = Add<myGamePadselection>();
		Engine.Step();
		vr.vrGpClick();
		Assert.True(vr.GpTick.activeSelf);
		Assert.Equal("true", PlayerPrefs.GetString("VRwithGP"));
		vr.vrOnlyClick();
		Assert.Equal("true", PlayerPrefs.GetString("onlyVR"));
		// Releasing Escape closes the gamepad screen and returns to track selection.
		Engine.KeyUp(KeyCode.Escape);
		Engine.Step();
		Assert.False(vr.GpScreen.activeSelf);
		Assert.True(vr.trackSelection.activeSelf);
	}
}
