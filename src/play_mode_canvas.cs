/*
 * Runs the race screen's UI flow. The steps go from the starting-position panel to the start
 * panel, then to play, pause, race-complete or death panels, and finally a scene reload or a
 * return to the menu. Through the static instance, other scripts call activate_play_mode,
 * Level_complete_function and Game_over_function. Completion and death add points-based cash to
 * the saved "Cash" and "highScore" values, then use Invoke chains to show loading panels and
 * reload. Static state kept across scene loads (knock-out markers, Show_turning_heavy,
 * how_many_enemies) is reset or advanced before each reload.
 */
using UnityEngine;
using UnityEngine.UI;



public class play_mode_canvas : MonoBehaviour {


	public GameObject position_bef_game_start,game_Start_mode,play_mode,pause_mode,newPauseMode,death_mode,race_complete_mode,position_pallet,camImg,minimapCam,raceCompLoading, racefailLoading;
	public GameObject circleFail;
	public GameObject circleComp;
	public GameObject next_race_for_knockout, menuNew, ResNew;
	public GameObject menuPosChng, resPosChng;
	/// <summary>
	/// Assigned in Start rather than Awake, so other scripts' Awake methods can't rely on it yet.
	/// </summary>
	public static play_mode_canvas instance;
	public Text who_is_eliminated,cash_got,cash_fail;
	[HideInInspector]
	public bool is_paused, death_happned, race_complete, in_intro;

	private int cash_earned;
			
	public GameObject obj_to_Start_movement_of_opp;
	public GameObject gameCompEffect;


	/// <summary>
	/// Any of the keys "b2", "b3", "b4", "l3", "l4" stored as 1 is moved to 2 on scene load; other
	/// values are left alone.
	/// </summary>
	void Awake(){
		if (PlayerPrefs.GetInt("b2") == 1) {
			PlayerPrefs.SetInt ("b2", 2);
		}
		if (PlayerPrefs.GetInt("b3") == 1) {
			PlayerPrefs.SetInt ("b3", 2);
		}
		if (PlayerPrefs.GetInt("b4") == 1) {
			PlayerPrefs.SetInt ("b4", 2);
		}
		if (PlayerPrefs.GetInt("l3") == 1) {
			PlayerPrefs.SetInt ("l3", 2);
		}
		if (PlayerPrefs.GetInt("l4") == 1) {
			PlayerPrefs.SetInt ("l4", 2);
		}

	}
		

	// Use this for initialization
	void Start () {
		instance = this;
		is_paused = false;
		in_intro = true;
	}

	/// <summary>
	/// Clears static race state before reloading the current scene, because statics outlive the
	/// reload. It is reached only through Invoke from the loading methods and compAdsshow.
	/// </summary>
	void showVrAds()
	{
		AudioListener.volume = 1;
		if (PlayerPrefs.GetInt ("Knock_out", 0) == 1) {
			knock_out_markers.reset ();		
		} else {
			Show_turning_heavy.set_2_fast_biker = 0;
		}
		Application.LoadLevel (Application.loadedLevelName);
	}


	public void show_position_before_game_start(){
		position_bef_game_start.SetActive (true);
		// Invoke delays use scaled time, so a paused game (timeScale 0) also holds off this
		// switch.
		Invoke ("activate_game_Start_mode", 3f);
	}
	public void activate_game_Start_mode(){
		position_bef_game_start.SetActive (false);
		game_Start_mode.SetActive (true);
	}

	public void activate_play_mode(){
		play_mode.SetActive (true);
		minimapCam.SetActive(true);
		camImg.SetActive(true);
		in_intro = false;
		obj_to_Start_movement_of_opp.GetComponent<start_moving> ().start_movement ();
		// The position panel appears 8 seconds after play starts, while opponents start straight
		// away through start_moving.
		Invoke ("show_position_pallet", 8f);
		player_movement.instance.speed_up_enter ();
	}

	void show_position_pallet(){
		position_pallet.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Pause_resume ();
		}
		if (circleComp.activeInHierarchy) {
			// Raises the fill by 0.3 per second, so a circle starting empty fills in about 3.3
			// seconds. When both circles are active, only the completion circle advances.
			circleComp.GetComponent<Image>().fillAmount += 0.3f * Time.deltaTime;			
		} else if(circleFail.activeInHierarchy) {
			circleFail.GetComponent<Image>().fillAmount += 0.3f * Time.deltaTime;	
		}
	
	}

	public void reset(){
		AudioListener.volume = 1;
		if (PlayerPrefs.GetInt ("Knock_out", 0) == 1) {
			knock_out_markers.reset ();		
		} else {
			Show_turning_heavy.set_2_fast_biker = 0;
		}
		Application.LoadLevel(Application.loadedLevelName);
		AdsManager.Instance.HideBanner ();
	}

	/// <summary>
	/// Bumps the static knock-out opponent counter, which survives the reload, so the next race
	/// sees the new count.
	/// </summary>
	public void reset_race(){
		AudioListener.volume = 1;
		Show_turning_heavy.set_2_fast_biker = 0;
		how_many_enemies.knock_out_opponents_now ++;
		Application.LoadLevel(Application.loadedLevelName);
		AdsManager.Instance.HideBanner ();
	}

	/// <summary>
	/// Pausing zeroes timeScale, which also freezes every pending Invoke in this class. The banner
	/// is shown only when "ads_free" is 0, but it is hidden on resume either way.
	/// </summary>
	public void Pause_resume(){
		if (!death_happned && !race_complete && !in_intro) {
			if (!is_paused) {
				if (PlayerPrefs.GetInt ("ads_free", 0) == 0) {
					AdsManager.Instance.ShowBannerAtTop ();
					AdsManager.Instance.ShowHeyzappadd ();
				}
				Time.timeScale = 0;
				AudioListener.volume = 0;
				play_mode.SetActive (false);
				minimapCam.SetActive (false);
				camImg.SetActive (false);
				pause_mode.SetActive (true);
				// The extra pause overlay is used only for camera numbers 4 and 5.
				if (camera_switch.newCamNum == 4 || camera_switch.newCamNum == 5) {
					newPauseMode.SetActive (true);
				}
			} else {
				AudioListener.volume = 1;
				Time.timeScale = 1;
				play_mode.SetActive (true);
				minimapCam.SetActive (true);
				camImg.SetActive (true);
				pause_mode.SetActive (false);
				if (camera_switch.newCamNum == 4 || camera_switch.newCamNum == 5) {
					newPauseMode.SetActive (false);
				}
				AdsManager.Instance.HideBanner ();
			}
			is_paused = !is_paused;
		}
	}

	/// <summary>
	/// Reward is points covered × 5 plus a bonus chosen by player_position: 0 → 1500, 1 → 1000, 2 →
	/// 750, 3 → 500, any other value → nothing. For example, 120 points at position 1 gives 600 +
	/// 1000 = 1600. That amount is added to "Cash" and replaces "highScore" only if the single race
	/// beats it.
	/// </summary>
	public void Level_complete_function(bool player_eliminated, string s){
		if (camera_switch.newCamNum == 4 || camera_switch.newCamNum == 5) {
			newPauseMode.SetActive (true);
		}
		if (player_eliminated) {
			next_race_for_knockout.SetActive (false);

			menuNew.SetActive (true);
			ResNew.SetActive (true);
			// Needs children named exactly "menu" and "reset" under race_complete_mode.
			race_complete_mode.transform.FindChild("menu").gameObject.SetActive (false);
			race_complete_mode.transform.FindChild("reset").gameObject.SetActive (false);
			menuPosChng.transform.localPosition = new Vector3(menuPosChng.transform.localPosition.x, -102, menuPosChng.transform.localPosition.z);
			resPosChng.transform.localPosition = new Vector3(resPosChng.transform.localPosition.x, 111, resPosChng.transform.localPosition.z);
		} else {
			next_race_for_knockout.SetActive (true);
			menuNew.SetActive (false);
			ResNew.SetActive (false);
		}




		if (set_positions.instance.player_position == 1) {
			cash_earned = distance_between_player_position_and_waypoints.instance.get_points_covered () * 5;
			cash_earned += 1000;
			cash_got.text =  "" + cash_earned;
			PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash", 0) + cash_earned);
			if (cash_earned > PlayerPrefs.GetInt ("highScore", 0)) {
				PlayerPrefs.SetInt ("highScore", cash_earned);
			}
		}else if (set_positions.instance.player_position == 2) {
			cash_earned = distance_between_player_position_and_waypoints.instance.get_points_covered () * 5;
			cash_earned += 750;
			cash_got.text =  "" + cash_earned;
			PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash", 0) + cash_earned);
			if (cash_earned > PlayerPrefs.GetInt ("highScore", 0)) {
				PlayerPrefs.SetInt ("highScore", cash_earned);
			}
		}else if (set_positions.instance.player_position == 0) {
			cash_earned = distance_between_player_position_and_waypoints.instance.get_points_covered () * 5;
			cash_earned += 1500;
			cash_got.text =  "" + cash_earned;
			PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash", 0) + cash_earned);
			if (cash_earned > PlayerPrefs.GetInt ("highScore", 0)) {
				PlayerPrefs.SetInt ("highScore", cash_earned);
			}
		}else if (set_positions.instance.player_position == 3) {
			cash_earned = distance_between_player_position_and_waypoints.instance.get_points_covered () * 5;
			cash_earned += 500;
			cash_got.text =  "" + cash_earned;
			PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash", 0) + cash_earned);
			if (cash_earned > PlayerPrefs.GetInt ("highScore", 0)) {
				PlayerPrefs.SetInt ("highScore", cash_earned);
			}
		}else {
			cash_earned = distance_between_player_position_and_waypoints.instance.get_points_covered () * 5;
			cash_got.text =  "" + cash_earned;
			PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash", 0) + cash_earned);
			if (cash_earned > PlayerPrefs.GetInt ("highScore", 0)) {
				PlayerPrefs.SetInt ("highScore", cash_earned);
			}
		}

		who_is_eliminated.text = string.Empty;
		// Setting race_complete stops Pause_resume from acting during the end sequence.
		race_complete = true;
		play_mode.SetActive (false);
		minimapCam.SetActive (false);
		camImg.SetActive (false);
		race_complete_mode.SetActive (true);
		GameObject effectobj = Instantiate (gameCompEffect, new Vector3 (0f, -2f, 10f), Quaternion.identity) as GameObject;
		Destroy (effectobj, 4f);
		// LoadingAtComp runs after 3 seconds and schedules showVrAds 3 seconds later, so the scene
		// reloads about 6 seconds after completion.
		Invoke ("LoadingAtComp", 3f);
		player_movement.instance.apply_break ();
		player_movement.instance.speed_up_exit ();
	}

	/// <summary>
	/// Unlike LoadingAtFail, this schedules the reload whatever "ads_free" holds; only the ad call
	/// depends on it.
	/// </summary>
	void LoadingAtComp(){
			race_complete_mode.SetActive (false);
			raceCompLoading.SetActive (true);
			Invoke ("showVrAds", 3f);
			if (PlayerPrefs.GetInt ("ads_free", 0) == 0) {
				AdsManager.Instance.ShowUnityAdd ();
			}
	}

	/// <summary>
	/// Game_over_function schedules this only when "ads_free" is 0.
	/// </summary>
	void LoadingAtFail(){
		death_mode.SetActive (false);
		racefailLoading.SetActive (true);
		Invoke ("showVrAds", 3f);
		if (PlayerPrefs.GetInt ("ads_free", 0) == 0) {
			AdsManager.Instance.ShowInterstitial ();
		}
	}

	void compAdsshow(){
		if (PlayerPrefs.GetInt ("ads_free", 0) == 0) {
				Invoke ("showVrAds", 3f);
		}
	}

	public void stopTheGame(){
		Time.timeScale = 0;
	}

	public void Game_over_function(){
		if (camera_switch.newCamNum == 4 || camera_switch.newCamNum == 5) {
			newPauseMode.SetActive (true);
		}
		death_happned = true;
		play_mode.SetActive (false);
		minimapCam.SetActive (false);
		camImg.SetActive (false);
		death_mode.SetActive (true);

		// Death pays points covered × 5 with no position bonus.
		cash_earned = distance_between_player_position_and_waypoints.instance.get_points_covered () * 5;
		cash_fail.text =  "" + cash_earned;
		PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash", 0) + cash_earned);
		if (cash_earned > PlayerPrefs.GetInt ("highScore", 0)) {
			PlayerPrefs.SetInt ("highScore", cash_earned);
		}
		if (PlayerPrefs.GetInt ("ads_free", 0) == 0) {
			Invoke ("LoadingAtFail", 3f);
		}
		player_movement.instance.apply_break ();
		player_movement.instance.speed_up_exit ();
	}
		
	/// <summary>
	/// Reloads without resetting knock-out or Show_turning_heavy statics, so their current values
	/// carry into the next race.
	/// </summary>
	public void Next_knock_out_race(){
		Application.LoadLevel (Application.loadedLevelName);
		AdsManager.Instance.HideBanner ();
	}

	public void move_to_menu(){
		AdsManager.Instance.HideBanner ();
		AudioListener.volume = 1;
		if (PlayerPrefs.GetInt ("Knock_out", 0) == 1) {
			knock_out_markers.reset ();		
		} else {
			Show_turning_heavy.set_2_fast_biker = 0;
		}
		Application.LoadLevel ("menu");
	}
	public static bool isMedAdsInit;	
}
