/*
 * Drives the race's screen-level behaviour through a stepped engine: crashes and scraping against
 * fences and riders, pausing, the race buttons, the camera rigs and small UI effects. Three
 * builders set the scene: CrashReady gives a bike with crash handling and screens, Racing gives
 * the screens after the countdown, and RaceCameras gives Level_1 past a tapped intro. Tests then
 * set fields directly, deliver Unity messages with SendMessage, advance time with Step or Run and
 * assert on the outcome. Several checks read state that the game shares between objects:
 * Time.timeScale, AudioListener.volume, PlayerPrefs keys and static fields such as
 * camera_switch.newCamNum.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceScreenTests : EngineTest
{
	/// <summary>The player's bike with its crash handling, camera and race screens, on a short track.</summary>
	static colission CrashReady()
	{
		player_movement ride = Bike0(Straight(5));
		colission crash = Add<colission>(ride.gameObject);
		// The ragdoll gets a Bip01 child and starts hidden; the crash tests later expect it shown,
		// with a forward velocity on that child's Rigidbody.
		Child(crash.rackdoll_obj, "Bip01");
		crash.rackdoll_obj.SetActive(false);
		// Two colliders on the bike let the tests see both rules: a rider-hit death switches off
		// the first one, and a respawn must leave every one enabled again.
		ride.gameObject.AddComponent<BoxCollider>();
		ride.gameObject.AddComponent<BoxCollider>();
		crash.sound_obj = Add<sounds>().gameObject;
		camera_switch cams = Add<camera_switch>(crash.cam_handler);
		cams.enabled = false;
		// The crash tests check that the follow camera's SmoothFollowCSharp is on while the rider
		// is down and off after the respawn, so it must exist on the switcher's cam.
		Add<SmoothFollowCSharp>(cams.cam);
		Add<play_mode_canvas>("canvas").tag = "canvas_handler";
		// One step lets the new components run their start-up before the bike is handed back.
		Engine.Step();
		return crash;
	}

	/// <summary>
	/// A collision with a placeholder object tagged fence; in these tests the crash handler's
	/// response depends on the tag of what it hits.
	/// </summary>
	static Collision Fence()
	{
		GameObject fence = (GameObject)Engine.Placeholder(typeof(GameObject), "fence");
		fence.tag = "fence";
		return new Collision(fence.GetComponent<Collider>());
	}

	[Fact]
	public void A_fence_hit_at_speed_throws_the_rider_and_respawns_him_at_the_waypoint()
	{
		colission crash = CrashReady();
		player_movement ride = crash.GetComponent<player_movement>();
		distance_between_player_position_and_waypoints progress = crash.GetComponent<distance_between_player_position_and_waypoints>();
		ride.current_speed = 80;
		// No time has run yet, and this hit at 80 leaves the rider alive, while the same hit after
		// 5.1 s kills him.
		crash.SendMessage("OnCollisionEnter", Fence());
		Assert.False(crash.death);
		Engine.Run(5.1f);
		// Speed is set to 80 again so the second hit is judged at the same speed as the first.
		ride.current_speed = 80;
		crash.SendMessage("OnCollisionEnter", Fence());
		Assert.True(crash.death);
		Assert.True(crash.rackdoll_obj.activeSelf);
		Assert.False(crash.orig_player.activeSelf);
		// While the rider is down time runs at 0.75, the health bar is empty and the ragdoll
		// carries the throw forward along z.
		Assert.Equal(0.75f, Time.timeScale);
		Assert.Equal(0, crash.health_bar.fillAmount);
		Assert.True(crash.cam_handler.GetComponent<camera_switch>().cam.GetComponent<SmoothFollowCSharp>().enabled);
		Assert.True(crash.rackdoll_obj.transform.Find("Bip01").GetComponent<Rigidbody>().velocity.z > 0);
		Assert.True(ride.is_player_dead());

		// 5.5 s later the rider is back: every crash setting is undone, time runs at 1 again and
		// the bike's state is alive.
		Engine.Run(5.5f);
		Assert.False(crash.death);
		Assert.False(crash.rackdoll_obj.activeSelf);
		Assert.True(crash.orig_player.activeSelf);
		Assert.Equal(1, crash.health_bar.fillAmount);
		Assert.Equal(1, Time.timeScale);
		Assert.False(crash.cam_handler.GetComponent<camera_switch>().cam.GetComponent<SmoothFollowCSharp>().enabled);
		Assert.Equal(player_movement.state.alive, ride.current_state);
		Assert.All(crash.GetComponents<Collider>(), c => Assert.True(c.enabled));
	}

	[Fact]
	public void Below_70_a_fence_hit_only_slows_the_bike()
	{
		colission crash = CrashReady();
		player_movement ride = crash.GetComponent<player_movement>();
		// Run past the opening 5 s first, in which the fence test above shows that hits do not
		// kill.
		Engine.Run(5.1f);
		ride.current_speed = 69;
		crash.SendMessage("OnCollisionEnter", Fence());
		Assert.False(crash.death);
		Assert.True(ride.current_speed < 69);
		Assert.True(colission.isColliding);
		// The limit is inclusive: 69 only brakes the bike and sets the static isColliding flag,
		// while exactly 70 kills.
		ride.current_speed = 70;
		crash.SendMessage("OnCollisionEnter", Fence());
		Assert.True(crash.death);
	}

	[Fact]
	public void Rider_hits_throw_the_faster_above_50_and_bump_speeds_below()
	{
		colission crash = CrashReady();
		player_movement ride = crash.GetComponent<player_movement>();
		Show_turning_heavy rival = Rider(2, "rival", 1000);
		rival.transform.parent.tag = "Opponents";
		Child(rival.gameObject, "heavy");
		hoMove path = rival.transform.parent.GetComponent<hoMove>();
		// The same collision is reused for each case; what changes is the two speeds and, in the
		// third case, the player's position.
		Collision hit = new Collision(rival.GetComponent<BoxCollider>());
		Engine.Run(5.1f);

		// Both below 50, player 45 and rival 40: the bump takes 15 from the player (45 to 30),
		// adds 25 to the rival (40 to 65) and freezes the rival's Rigidbody.
		path.speed = 40;
		Engine.Step();
		ride.current_speed = 45;
		crash.SendMessage("OnCollisionEnter", hit);
		Assert.Equal(30, ride.current_speed, 0.1f);
		Assert.Equal(65, path.speed);
		Assert.Equal(RigidbodyConstraints.FreezeAll, rival.GetComponent<Rigidbody>().constraints);

		// Rival 80 against player 60: the faster rival is above 50, so the rival dies with its
		// death animation and the player takes over the rival's 80.
		path.speed = 80;
		Engine.Step();
		ride.current_speed = 60;
		crash.SendMessage("OnCollisionEnter", hit);
		Assert.True(rival.death);
		Assert.True(rival.transform.Find("heavy").GetComponent<Animation>().IsPlaying("death"));
		Assert.Equal(80, ride.current_speed, 0.1f);

		// The rival's death flag from the last case is cleared, and the bike is moved to x 7 so
		// the respawn can be seen putting it back at x 0.
		rival.death = false;
		crash.transform.position = new Vector3(7, 0, 0);
		// Player 60 against rival 30: now the player is the faster one above 50, so the player
		// dies and the rival goes from 30 to about 45.
		path.speed = 30;
		Engine.Step();
		ride.current_speed = 60;
		crash.SendMessage("OnCollisionEnter", hit);
		Assert.True(crash.death);
		Assert.True(crash.anim_obj.GetComponent<Animation>().IsPlaying("death"));
		Assert.Equal(45, path.speed, 0.5f);
		// A rider-hit death is over within 3.1 s.
		Engine.Run(3.1f);
		Assert.False(crash.death);
		Assert.Equal(0, crash.transform.position.x);

		// Calling playerDeathFtn directly gives the same short death and also disables the first
		// collider until it ends.
		crash.playerDeathFtn();
		Assert.True(crash.death);
		Assert.False(crash.GetComponents<Collider>()[0].enabled);
		Engine.Run(3.1f);
		Assert.False(crash.death);
		Assert.True(crash.GetComponents<Collider>()[0].enabled);
	}

	[Fact]
	public void Scraping_costs_health_until_the_race_is_over_and_pays_the_distance()
	{
		colission crash = CrashReady();
		player_movement ride = crash.GetComponent<player_movement>();
		// These 40 points are what the fail screen pays later: 40 times 5 is 200, added to the 100
		// cash for 300.
		crash.GetComponent<distance_between_player_position_and_waypoints>().points_covered = 40;
		PlayerPrefs.SetInt("Cash", 100);
		Collision fence = Fence();
		AudioSource scrape = crash.sound_obj.GetComponent<AudioSource>();

		// At speed 0 a scrape neither plays the sound nor costs health.
		ride.current_speed = 0;
		crash.SendMessage("OnCollisionStay", fence);
		Assert.False(scrape.isPlaying);
		Assert.Equal(1, crash.health_bar.fillAmount);
		// 600 stay messages at 30, each followed by a step, take the bar from 1 to 0.5 and put the
		// bike in the colliding_with_safety_rails state.
		for (int i = 0; i < 600; i++)
		{
			ride.current_speed = 30;
			crash.SendMessage("OnCollisionStay", fence);
			Engine.Step();
		}
		Assert.True(scrape.isPlaying);
		Assert.Equal(0.5f, crash.health_bar.fillAmount, 0.01f);
		Assert.Equal(player_movement.state.colliding_with_safety_rails, ride.current_state);
		// Leaving the fence stops the scrape sound and returns the state to alive, while the lost
		// health is kept, which is why fewer than 700 more steps can empty the bar.
		crash.SendMessage("OnCollisionExit", fence);
		Assert.False(scrape.isPlaying);
		Assert.Equal(player_movement.state.alive, ride.current_state);

		// The loop stops as soon as the rider dies, so the death is checked at the step it
		// happens.
		for (int i = 0; i < 700 && !crash.death; i++)
		{
			ride.current_speed = 30;
			crash.SendMessage("OnCollisionStay", fence);
			Engine.Step();
		}
		Assert.True(crash.death);
		Assert.True(crash.rackdoll_obj.activeSelf);
		// 3 s after the scraping death the fail screen shows, pays the 200 and records it as high
		// score; 4 s more bring the fail loading screen and an interstitial ad request.
		Engine.Run(3f);
		Assert.True(play_mode_canvas.instance.death_mode.activeSelf);
		Assert.Equal("200", play_mode_canvas.instance.cash_fail.text);
		Assert.Equal(300, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(200, PlayerPrefs.GetInt("highScore"));
		Engine.Run(4f);
		Assert.True(play_mode_canvas.instance.racefailLoading.activeSelf);
		Assert.Contains("ShowInterstitial", AdsManager.Instance.asked);
	}

	/// <summary>The race screens after the countdown, with the player's bike and nobody else.</summary>
	static play_mode_canvas Racing()
	{
		Bike0(Straight(3)).transform.position = new Vector3(500, 0, 0);
		play_mode_canvas screens = Add<play_mode_canvas>("canvas");
		start_moving starter = Add<start_moving>(screens.obj_to_Start_movement_of_opp);
		// Empty opponent and bike arrays give the starter and the standings nothing to move or
		// rank, so only the screens and the player's bike act.
		starter.opponents_bikes = new GameObject[0];
		Add<set_positions>(starter.position_handler).all_bikes = new GameObject[0];
		Engine.Step();
		return screens;
	}

	[Fact]
	public void The_back_key_pauses_the_race_and_resumes_it()
	{
		play_mode_canvas screens = Racing();
		// Play mode is entered first because Pause_resume refuses while the intro is on, as the
		// next test shows.
		screens.activate_play_mode();
		// Escape toggles pause: it stops time and sound, swaps the play screen for the pause
		// screen and asks AdsManager for the Heyzap ad; the second press brings time, sound and
		// the play screen back.
		Engine.KeyDown(KeyCode.Escape);
		Engine.Step();
		Assert.True(screens.is_paused);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(screens.pause_mode.activeSelf);
		Assert.False(screens.play_mode.activeSelf);
		Assert.Contains("ShowHeyzappadd", AdsManager.Instance.asked);
		Engine.KeyDown(KeyCode.Escape);
		Engine.Step();
		Assert.False(screens.is_paused);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.False(screens.pause_mode.activeSelf);
		Assert.True(screens.play_mode.activeSelf);
	}

	[Fact]
	public void Pause_is_refused_in_the_intro_after_a_crash_and_after_the_finish()
	{
		play_mode_canvas screens = Racing();
		// Pause is tried in three refused states in turn: still in the intro, after death_happned
		// and after race_complete; none changes is_paused or the time scale.
		screens.Pause_resume();
		Assert.False(screens.is_paused);
		screens.activate_play_mode();
		screens.death_happned = true;
		screens.Pause_resume();
		Assert.False(screens.is_paused);
		screens.death_happned = false;
		screens.race_complete = true;
		screens.Pause_resume();
		Assert.False(screens.is_paused);
		Assert.Equal(1, Time.timeScale);

		screens.race_complete = false;
		// With camera number 5, the one newCamSwitch sets, pausing toggles newPauseMode instead,
		// and with ads_free at 1 no ad is asked for.
		camera_switch.newCamNum = 5;
		screens.newPauseMode.SetActive(false);
		PlayerPrefs.SetInt("ads_free", 1);
		screens.Pause_resume();
		Assert.True(screens.newPauseMode.activeSelf);
		Assert.DoesNotContain("ShowHeyzappadd", AdsManager.Instance.asked);
		screens.Pause_resume();
		Assert.False(screens.newPauseMode.activeSelf);
	}

	[Fact]
	public void Race_buttons_reload_the_track_move_the_series_on_or_go_to_the_menu()
	{
		int loads = 0;
		// The scene callback counts loads; the first Load makes it 1, so each later reload shows
		// as one more.
		Engine.AddScene("Level_2", () => loads++);
		Engine.Load("Level_2");
		play_mode_canvas screens = Racing();
		Show_turning_heavy.set_2_fast_biker = 5;
		// reset reloads the current scene, taking loads to 2, and sets the static set_2_fast_biker
		// back to 0.
		screens.reset();
		Engine.Step();
		Assert.Equal(2, loads);
		Assert.Equal(0, Show_turning_heavy.set_2_fast_biker);

		screens = Racing();
		// In knock-out mode the static opponent count moves on with restarts: reset_race reloads
		// and raises it from 10 to 11 keeping the flag on bike 4, Next_knock_out_race reloads
		// without changing either, and reset clears the flag and raises the count to 12.
		PlayerPrefs.SetInt("Knock_out", 1);
		knock_out_markers.set_eliminated_bike(4);
		how_many_enemies.knock_out_opponents_now = 10;
		screens.reset_race();
		Engine.Step();
		Assert.Equal(11, how_many_enemies.knock_out_opponents_now);
		Assert.True(knock_out_markers.get_flag_At(4));
		screens = Racing();
		screens.Next_knock_out_race();
		Engine.Step();
		Assert.Equal(4, loads);
		Assert.True(knock_out_markers.get_flag_At(4));
		screens = Racing();
		screens.reset();
		Engine.Step();
		Assert.False(knock_out_markers.get_flag_At(4));
		Assert.Equal(12, how_many_enemies.knock_out_opponents_now);

		screens = Racing();
		// stopTheGame sets the time scale to 0; move_to_menu loads the menu scene, which is
		// current after the next step.
		screens.stopTheGame();
		Assert.Equal(0, Time.timeScale);
		screens.move_to_menu();
		Engine.Step();
		Assert.Equal("menu", Application.loadedLevelName);
	}

	/// <summary>"Level_1" after a tapped intro, with the follow camera on the player's bike.</summary>
	static camera_switch RaceCameras()
	{
		Level1.Load(false);
		Engine.Step();
		camera_switch cams = camera_switch.instance;
		// The follow camera and the child camera are hung on the player's bike, so the local
		// positions the tests check are relative to it.
		cams.cam.transform.SetParent(Level1.player.transform, false);
		Add<Tilt_and_movement_of_cam>(cams.cam);
		Add<child_cam_behavior>(cams.child_cam).transform.SetParent(Level1.player.transform, false);
		// 1.5 s into the fly-by intro a touch skips it; the next 3.2 s bring the child camera on,
		// which the camera tests assert first.
		Engine.Run(1.5f);
		Engine.Touch(1);
		Engine.Run(3.2f);
		return cams;
	}

	[Fact]
	public void Race_cameras_switch_by_zone_button_and_back_camera()
	{
		camera_switch cams = RaceCameras();
		Assert.True(cams.child_cam.activeSelf);
		Assert.False(cams.cam.activeSelf);
		Assert.Equal(new Vector3(0, 1.3f, 0.55f), cams.child_cam.transform.localPosition);

		// Camera 0 then camera 1: number 1 turns on the follow camera and sets its offsets to z -4
		// and y 2.
		cams.switch_cam_from_script(0);
		Engine.Step();
		cams.switch_cam_from_script(1);
		Tilt_and_movement_of_cam follow = cams.cam.GetComponent<Tilt_and_movement_of_cam>();
		Assert.True(cams.cam.activeSelf);
		Assert.False(cams.child_cam.activeSelf);
		Assert.Equal(-4, follow.z_mean_pos);
		Assert.Equal(2, follow.y_pos);
		// Asking again for the camera already on leaves a changed offset alone: -7 stays -7.
		follow.z_mean_pos = -7;
		cams.switch_cam_from_script(1);
		Assert.Equal(-7, follow.z_mean_pos);
		// Number 12 marks the race over on the follow camera.
		cams.switch_cam_from_script(12);
		Assert.True(follow.race_over);

		// With sound at 0.2, newCamSwitch sets the static newCamNum to 5 and plays exactly one
		// one-shot on the follow camera's AudioSource.
		PlayerPrefs.SetFloat("Sound", 0.2f);
		cams.newCamSwitch();
		Assert.Equal(5, camera_switch.newCamNum);
		Assert.Single(follow.GetComponent<AudioSource>().oneShots);

		// The back camera is the child camera running backCamMovFront with ClampForever, so it
		// holds its last frame; leaving it stops the clip and brings back the follow camera chosen
		// by number 2.
		player_movement.instance.apply_break();
		cams.back_camera_enter();
		Animation back = cams.child_cam.GetComponent<Animation>();
		Assert.True(cams.child_cam.activeSelf);
		Assert.Equal(WrapMode.ClampForever, back.wrapMode);
		Assert.True(back.IsPlaying("backCamMovFront"));
		cams.switch_cam_from_script(2);
		cams.back_camera_exit();
		Assert.False(back.IsPlaying("backCamMovFront"));
		Assert.True(cams.cam.activeSelf);
		Assert.False(cams.child_cam.activeSelf);
	}

	[Fact]
	public void The_ground_under_the_bike_sets_its_surface_stones_shake_the_camera_and_a_crash_hands_it_to_the_follow_camera()
	{
		camera_switch cams = RaceCameras();
		cams.switch_cam_from_script(0);
		Engine.Step();
		Tilt_and_movement_of_cam follow = cams.cam.GetComponent<Tilt_and_movement_of_cam>();
		player_movement ride = player_movement.instance;
		regular_raycast ground = ride.GetComponent<regular_raycast>();
		// A 400 by 400 collider one unit under the bike is the ground here; the test changes only
		// its tag between stones, grass and road.
		GameObject surface = new GameObject("surface") { tag = "stones" };
		surface.AddComponent<BoxCollider>().size = new Vector3(400, 1, 400);
		ride.transform.position = new Vector3(ride.transform.position.x, 0, ride.transform.position.z);
		surface.transform.position = ride.transform.position + new Vector3(0, -1, 0);
		// Throttle at 20 over stones: one Level1.Step sets at_stones on the bike, turns on the
		// stone particles and sets the follow camera's at_strones.
		ride.speed_up_enter();
		ride.current_speed = 20;
		Level1.Step();
		Assert.True(ride.at_stones);
		Assert.True(ground.stone_particles.activeSelf);
		Assert.True(follow.at_strones);
		// Over the next 40 steps the camera pitch shakes, dipping below 20 degrees and rising
		// above it while staying within 18.5 to 21.5.
		float[] pitch = new float[40];
		for (int i = 0; i < pitch.Length; i++) { Level1.Step(); pitch[i] = cams.cam.transform.localEulerAngles.x; }
		Assert.InRange(pitch.Min(), 18.5f, 20f);
		Assert.InRange(pitch.Max(), 20f, 21.5f);

		// On grass at 35 the bike drops to about 30 in 120 steps, and the stone flags and
		// particles give way to the grass ones.
		surface.tag = "grass";
		ride.current_speed = 35;
		for (int i = 0; i < 120; i++) Level1.Step();
		Assert.True(ride.at_grass);
		Assert.False(ride.at_stones);
		Assert.Equal(30, ride.current_speed, 0.3f);
		Assert.True(ground.grass_particle.activeSelf);
		Assert.False(ground.stone_particles.activeSelf);
		Assert.False(follow.at_strones);
		// at_strones is forced on before the road step so the step can be seen clearing it.
		follow.at_strones = true;
		surface.tag = "road";
		Level1.Step();
		Assert.False(ride.at_grass || ride.at_stones);
		Assert.False(ground.grass_particle.activeSelf);
		Assert.False(follow.at_strones);

		SmoothFollowCSharp chase = Add<SmoothFollowCSharp>(cams.cam);
		chase.enabled = false;
		chase.target = Level1.player.transform;
		// colission(false) leaves the chase camera off and colission(true) turns it on;
		// alive_again turns it off again.
		cams.colission(false);
		Assert.False(chase.enabled);
		cams.colission(true);
		Assert.True(chase.enabled);
		// Unparented, the chase camera moves on its own and keeps its distance from the bike in
		// the ground plane; the y part is dropped since only the horizontal distance is compared.
		cams.cam.transform.SetParent(null);
		Engine.Step();
		Vector3 behind = Level1.player.transform.position - cams.cam.transform.position;
		Assert.Equal(chase.distance, new Vector3(behind.x, 0, behind.z).magnitude, 0.5f);
		cams.alive_again();
		Assert.False(chase.enabled);
	}

	[Fact]
	public void Track_cameras_slow_time_near_the_player_and_follow_their_targets()
	{
		player_movement ride = Bike0(Straight(3));
		// Trackside cameras at z 20 and z 500, each with range 30. The bike at the origin is 20
		// from the first, inside its range, so at speed 40 time slows to 0.5 and the camera shows.
		global_cam_positioning trackside = Add<global_cam_positioning>();
		trackside.player_position = ride.transform;
		trackside.positions = new[] { new Vector3(0, 0, 20), new Vector3(0, 0, 500) };
		trackside.ranges = new[] { 30, 30 };
		trackside.cam_position.gameObject.SetActive(false);
		ride.current_speed = 40;
		Engine.Step();
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(trackside.cam_position.gameObject.activeSelf);
		// At z 200 the bike is 180 and 300 away, outside both ranges: time returns to 1, the
		// camera hides and waits at the z 500 position.
		ride.transform.position = new Vector3(0, 0, 200);
		Engine.Step();
		Assert.Equal(1, Time.timeScale);
		Assert.False(trackside.cam_position.gameObject.activeSelf);
		Assert.Equal(new Vector3(0, 0, 500), trackside.cam_position.position);

		road_cam low = Add<road_cam>();
		// With ist and snd at 1 the road camera, started at height 0.8, is near 0.3 after 0.5 s
		// and back between 0.45 and 0.86 0.1 s later.
		low.ist = low.snd = 1;
		low.transform.localPosition = new Vector3(0, 0.8f, 0);
		Engine.Run(0.5f);
		Assert.Equal(0.3f, low.transform.localPosition.y, 0.05f);
		Engine.Run(0.1f);
		Assert.InRange(low.transform.localPosition.y, 0.45f, 0.86f);

		smoothlookAtCS look = Add<smoothlookAtCS>();
		look.target = new GameObject("target").transform;
		// From x -50 the target at the origin lies along +x, a yaw of 90; damping 100 makes the
		// turn complete in one step.
		look.transform.position = new Vector3(-50, 0, 0);
		look.damping = 100;
		Engine.Step();
		Assert.Equal(90, look.transform.eulerAngles.y, 1f);

		healthHandler bar = Add<healthHandler>();
		bar.player = ride.gameObject;
		// The health bar sits at x 170 and at a third of the bike's screen height seen from
		// mycamera; with the camera 10 below and 10 behind the bike, that lands above a sixth of
		// the screen height.
		bar.mycamera.transform.position = new Vector3(0, -10, 190);
		Engine.Step();
		Assert.Equal(new Vector3(170, bar.mycamera.WorldToScreenPoint(ride.transform.position).y / 3, 0), bar.transform.localPosition);
		Assert.True(bar.transform.localPosition.y > Camera.ScreenHeight / 6);
	}

	[Fact]
	public void Level_1_zones_play_their_camera_shots()
	{
		colission crash = CrashReady();
		camSwitchLevl1 shots = Add<camSwitchLevl1>();
		Engine.Step();
		// An OnTriggerEnter with a collider tagged three plays the shot3 clip on the shot camera
		// and not shot1.
		GameObject zone = new GameObject("zone") { tag = "three" };
		crash.SendMessage("OnTriggerEnter", zone.AddComponent<BoxCollider>());
		Assert.True(shots.cam.GetComponent<Animation>().IsPlaying("shot3"));
		Assert.False(shots.cam.GetComponent<Animation>().IsPlaying("shot1"));
	}

	[Fact]
	public void Brake_sign_blinks_once_its_fade_is_over()
	{
		GameObject brake = (GameObject)Engine.Placeholder(typeof(GameObject), "brake");
		// fadout with change 1 keeps the Blinking component off for at least 0.5 s and has turned
		// it on by 1.1 s; after that the alpha keeps moving.
		Add<fadout>(brake).change = 1;
		Blinking blink = Add<Blinking>(brake);
		blink.enabled = false;
		Engine.Run(0.5f);
		Assert.False(blink.enabled);
		Engine.Run(0.6f);
		Assert.True(blink.enabled);
		float before = brake.GetComponent<Image>().color.a;
		Engine.Run(0.5f);
		Assert.NotEqual(before, brake.GetComponent<Image>().color.a);
	}

	/// <summary>
	/// Alpha of the Image on the given component's object.
	/// </summary>
	static float Alpha(Component c) { return c.GetComponent<Image>().color.a; }

	[Fact]
	public void Fades_rise_fall_and_pulse_between_their_bounds()
	{
		// Rise starts at alpha 0 with invoke_timer 1: it stays at 0 for the first second and then
		// climbs by change 1 per second, so 0.5 at 1.5 s and 1 by the end.
		fadin rise = Add<fadin>();
		rise.change = 1;
		rise.invoke_timer = 1;
		rise.GetComponent<Image>().color = new Color(1, 1, 1, 0);
		// flash, val 2, is at full alpha at 0.5 s and has switched its object off by 1.5 s; tap
		// and heart both read 0.5 at 0.5 s and at 1.5 s.
		fade_inout flash = Add<fade_inout>();
		flash.val = 2;
		fade_inout_const pulse = Add<fade_inout_const>();
		pulse.val = 1;
		tap_to_continue tap = Add<tap_to_continue>();
		tap.val = 1;
		tap.GetComponent<Image>().color = new Color(0, 0, 0, 0);
		heart_beat heart = Add<heart_beat>();
		heart.GetComponent<Image>().color = new Color(1, 1, 1, 0);

		Engine.Run(0.5f);
		Assert.Equal(0, Alpha(rise));
		Assert.Equal(1, Alpha(flash), 0.05f);
		Assert.Equal(0.5f, Alpha(tap), 0.05f);
		Assert.Equal(0.5f, Alpha(heart), 0.05f);
		Engine.Run(1f);
		Assert.Equal(0.5f, Alpha(rise), 0.05f);
		Assert.False(flash.gameObject.activeSelf);
		Assert.Equal(0.5f, Alpha(tap), 0.05f);
		Assert.Equal(0.5f, Alpha(heart), 0.05f);
		float low = 1, high = 0;
		// Over these 180 steps the constant pulse swings from about 0 up to between 0.9 and 0.98,
		// short of full alpha.
		for (int i = 0; i < 180; i++) { Engine.Step(); low = Mathf.Min(low, Alpha(pulse)); high = Mathf.Max(high, Alpha(pulse)); }
		Assert.Equal(1, Alpha(rise), 0.05f);
		Assert.InRange(low, -0.05f, 0.05f);
		Assert.InRange(high, 0.9f, 0.98f);
	}

	[Fact]
	public void Race_props_hide_clamp_retexture_and_animate()
	{
		meshRendFalse fence = Add<meshRendFalse>();
		restrict_falling_of_rackdoll ragdoll = Add<restrict_falling_of_rackdoll>();
		// Only z is clamped: the ragdoll at (1, 2, -3) ends at (1, 2, -0.2) after one step.
		ragdoll.transform.localPosition = new Vector3(1, 2, -3);
		Select_texture skin = Add<Select_texture>();
		// Select_texture picks the bike texture from the first 5 entries of bike and the rider's
		// from the first 10 of biker.
		Child(skin.gameObject, "bike_crb");
		Child(skin.gameObject, "biker-v3");
		play_animations finish = Add<play_animations>();
		Engine.Step();
		Assert.Equal(new Vector3(1, 2, -0.2f), ragdoll.transform.localPosition);
		Texture bike = skin.transform.Find("bike_crb").GetComponent<Renderer>().material.mainTexture;
		Assert.Contains(bike, skin.bike.Take(5));
		Assert.Contains(skin.transform.Find("biker-v3").GetComponent<Renderer>().material.mainTexture, skin.biker.Take(10));
		// meshRendFalse hides its renderer between 1.9 s and 2.1 s after start.
		Engine.Run(1.9f);
		Assert.True(fence.GetComponent<Renderer>().enabled);
		Engine.Run(0.2f);
		Assert.False(fence.GetComponent<Renderer>().enabled);

		// invoked_func is called again before each 5.1 s wait; over 8 rounds more than one
		// distinct bike texture must turn up.
		skin.invoked_func();
		Texture[] seen = new Texture[8];
		for (int i = 0; i < seen.Length; i++) { skin.invoked_func(); Engine.Run(5.1f); seen[i] = skin.transform.Find("bike_crb").GetComponent<Renderer>().material.mainTexture; }
		Assert.True(seen.Distinct().Count() > 1);
		// race_over_anim plays stop_run on anim_obj.
		finish.race_over_anim();
		Assert.True(finish.anim_obj.GetComponent<Animation>().IsPlaying("stop_run"));
	}
}
